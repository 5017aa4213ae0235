/*
 * Builds and shows at most one hint window at a time from a HintData value. Open closes any
 * current hint, then branches on the data's exact runtime type to pick a UI template from
 * UIDataUtils. Item hints get a new TextHintData built from item info; the other types get the
 * incoming data itself. The template and the source data are kept so CloseHint can close the
 * window by its UniKey.
 */
using System;
using Glib.utils.commands;
using Brirerix.confs;
using Brirerix.conditions.utils;
using Brirerix.gui.controls.hints;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.model.items;
using Brirerix.model.proxy;
using Brirerix.model.provider;
using Mivotix.Di;
using UnityEngine;

using TextData = Brirerix.model.proxy.localizeText.TextData;

namespace Brirerix.controller.hint {

	public class HintController  {
		[Inject]
		public UIDataUtils UIDataUtils;

		[Inject]
		public IUIRootManager ui;
		[Inject]
		public IItemInfoProvider itemInfo;
		[Inject]
		public ItemAccessProvider ItemAccessProvider;
		
		[Inject]
		public BrirerixObjectProxy BrirerixObjectProxy;
		
		private UIRootData _currentHintData;
		private HintData _hintData;

		public HintController() {
		}



		/// <summary>
		/// GetType is compared exactly, so a subclass of a listed hint type matches no branch, and
		/// after CloseHint nothing opens.
		/// </summary>
		public void Open( HintData data ) {
			CloseHint();

			if ( data.GetType() == typeof( ItemPointHintData ) ) {
				_currentHintData = getItemPointHint( data as ItemPointHintData );
			}
			else if ( data.GetType() == typeof( CraftHintData ) ) {
				_currentHintData = UIDataUtils.CraftHintData();
				if ( _currentHintData != null ) {
					_currentHintData.Data = data;
				}
			}
			else if ( data.GetType() == typeof( TextHintData ) ) {
				_currentHintData = getTextHint( data as TextHintData );
				if ( _currentHintData != null ) {
					_currentHintData.Data = data;
				}
			}
			else if ( data.GetType() == typeof( RespHintData ) ) {
				_currentHintData = UIDataUtils.RespTextHintData();
				if ( _currentHintData != null ) {
					_currentHintData.Data = data;
				}
			}
			// A null template leaves nothing open, so _currentHintData and _hintData are always
			// set and cleared together.
			if ( _currentHintData != null ) {
				_hintData = data;
				ui.Open( _currentHintData );
			}
		}

		private UIRootData GetItemHintNameOnly( ItemPointHintData data ) {
			UIRootData result = UIDataUtils.TextHintData();

			ItemInfo info = itemInfo.getInfo( data.Item, true );

			result.Data = new TextHintData() {
				Target      = data.Target,
				Description = info == null ? null : info.NameLink,
			};

			return result;
		}

		private UIRootData GetItemHintBase( ItemPointHintData data ) {
			UIRootData result = UIDataUtils.TitleTextHintData();

			ItemInfo info = itemInfo.getInfo( data.Item, true );

			result.Data = new TextHintData() {
				Target      = data.Target,
				Title       = info == null ? null : info.NameLink,
				Description = info == null ? null : info.DescrLink,
			};

			return result;
		}

		private UIRootData GetItemHintAccess( ItemPointHintData data ) {
			UIRootData result = UIDataUtils.TitleTextHintData();

			// Access hints show the item's name as title and, as description, a text view of the
			// item's "base" access conditions.
			ItemInfo info             = itemInfo.getInfo( data.Item, true );
			var      conditionInfos   = ItemAccessProvider.GetConditions(data.Item, "base");
			var      conditionLocList = ConditionsUtils.GetConditionsTextView(conditionInfos);

			result.Data = new TextHintData() {
				Target      = data.Target,
				Title       = info == null ? null : info.NameLink,
				Description = conditionLocList,
			};

			return result;
		}

		/// <summary>
		/// LevelUpType hints on items of type 1 whose object info belongs to the DECOR module show
		/// only the name. Other level-up hints, and any type not listed, fall back to name plus
		/// description.
		/// </summary>
		private UIRootData getItemPointHint( ItemPointHintData data ) {
			switch ( data.Type ) {
				case ItemPointHintType.LevelUpType:
				{
					if ( data.Item != null && data.Item.type == 1 ) {
						var obj = BrirerixObjectProxy.GetObjectInfo( data.Item.id );
						if ( obj.ModuleId == ModuleId.DECOR ) {
							return GetItemHintNameOnly( data );
						}
					}
					return GetItemHintBase( data );
				}
				case ItemPointHintType.Name:
					return GetItemHintNameOnly( data );
				case ItemPointHintType.NameAndDescription:
					return GetItemHintBase( data );
				case ItemPointHintType.NameAndAccessInfo:
					return GetItemHintAccess( data );

				default:
					return GetItemHintBase( data );
			}
		}

		/// <summary>
		/// Picks the template by which text parts are present. No title gives the text-only
		/// template, a title without a description gives the title template, and both give the
		/// title-and-text template. With both null the text-only template is still returned,
		/// because the later branches reassign result.
		/// </summary>
		private UIRootData getTextHint( TextHintData data ) {
			UIRootData result = null;

			if ( data.Title == null && data.Description == null ) {
				result = null;
			}
			if ( data.Title == null )
				result = UIDataUtils.TextHintData();
			else if ( data.Description == null )
				result = UIDataUtils.TitleHintData();
			else
				result = UIDataUtils.TitleTextHintData();

			return result;
		}


		public void CloseHint() {
			if ( _currentHintData != null ) {
				ui.Close( _currentHintData.UniKey );
				_currentHintData = null;
				_hintData        = null;
			}
		}

		/// <summary>
		/// The check is by reference, so a caller holding an older hint object cannot close a newer
		/// hint.
		/// </summary>
		public void CloseHint( HintData data ) {
			if ( _hintData == data ) {
				CloseHint();
			}
		}
	}
}

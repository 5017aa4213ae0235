/*
 * Base for single-icon flags. On every data change it runs the base update, then validates the
 * link returned by the subclass's _getImage into View.Image.
 */
using DG.Tweening;
using Brirerix.gui.comp.flags;
using Brirerix.gui.comp.item;
using Brirerix.gui.utils;
using Brirerix.model.items;
using Brirerix.objects;
using UnityEngine;

namespace Brirerix.gui.controls.flags
{
	public abstract class UiIconFlagBase<TData> : UIFlagBase<TData, CompSimpleFlag> where TData : BrirerixObjectModel
	{
		protected abstract AssetLink _getImage();
		
		public override void dataChanged()
		{
			base.dataChanged();
			
			View.Image.Validate(_getImage());
		}
	}
}

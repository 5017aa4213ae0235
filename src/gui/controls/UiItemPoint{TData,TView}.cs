/*
 * Generic mediator that renders an item point: count text, icon image, button object key and hint.
 * Each data change formats the count with the injected formatter and updates the image from the
 * info provider. It also builds hint data when AutoHint is on and none is set yet. Hint data
 * reaches the button through updateHintData, which runs on init and whenever HintData is set after
 * init. Null data hides the control through ChangeActive(false).
 */
using System;
using Brirerix.gui.comp.item;
using Brirerix.gui.utils;
using Brirerix.gui.controls.hints;
using Brirerix.model.provider;
using Brirerix.controller.hint;
using Brirerix.unityExt;
using Brirerix.model.items;
using Mivotix.Di;
using TMPro;

namespace Brirerix.gui.controls {

	public class UiItemPoint<TData, TView> : UiMediatorComposite<TData, TView> where TData : Brirerix.items.ItemPoint where TView : CompItemPoint {

		[Inject]
		public IItemInfoProvider InfoProvider;

		[Inject]
		public ItemPointCountFormatter itemFormat;

		[Inject]
		public HintUtils HintUtils;

		private HintData _hintData;

		private String _defaultKey;

		public String IconType = "default";

		private ItemPointCountFormat _countFormat = ItemPointCountFormat.ON_STORAGE_AND_CURRENT;

		private bool _textVisible = true; // used to hide the count text by disabling its gameObject

		public bool TextVisible {
			get {
				return _textVisible;
			}
			set {
				// Unchanged values return early; a value set before the view exists is applied in
				// init.
				if (_textVisible == value) {
					return;
				}
				_textVisible = value;
				if (View != null) {
					// TxtCount takes precedence; the TextMesh Pro text is used only when TxtCount
					// is missing.
					if (View.TxtCount != null) {
						View.TxtCount.gameObject.SetActive(_textVisible);
					} else if (View.MeshProTxtCount != null) {
						View.MeshProTxtCount.gameObject.SetActive(_textVisible);
					}
				}
			}
		}

		public bool AutoHint = true;

		public ItemPointHintType HintType = ItemPointHintType.NameAndDescription;

		public virtual HintData HintData {
			get {
				return _hintData;
			}
			set {
				_hintData = value;
				if (IsInited) {
					updateHintData();
				}
			}
		}

		public ItemPointCountFormat CountFormat {
			get {
				return _countFormat;
			}
			set {
				// The value is only stored; the new format shows on the next data change.
				_countFormat = value;
			}
		}

		private void updateHintData() {
			if (View.Btn == null) {
				return;
			}
			if (_hintData != null) {
				// An existing target is kept here; dataChanged later overwrites it with the view
				// transform.
				if ((_hintData.Target == null) && (View != null)) {
					_hintData.Target = View.transform;
				}
				View.Btn.HintData = _hintData;
			} else {
				View.Btn.HintData = null;
			}
		}

		protected override void init() {
			base.init();
			updateHintData();

			if (View.TxtCount != null) {
				View.TxtCount.gameObject.SetActive(_textVisible);
			} else if (View.MeshProTxtCount != null) {
				View.MeshProTxtCount.gameObject.SetActive(_textVisible);
			}
		}

		public void CloseHint() {
			if (View != null && View.Btn != null) {
				View.Btn.CloseHint();
			}
		}

		public override void dataChanged() {
			base.dataChanged();
			if (View.Btn != null) {
				String current = View.Btn.GetObjectKey();
				// The key is replaced only when it is empty or still the one this code set, so a
				// key assigned elsewhere survives data changes; e.g. item id 7 gives
				// UILinks.ITEM_POINT followed by 7.
				if (String.IsNullOrEmpty(current) || (current == _defaultKey)) {
					_defaultKey = Data != null ? UILinks.ITEM_POINT + Data.id : null;
					View.Btn.SetObjectKey(_defaultKey);
				}
			}

			if (Data != null) {
				ChangeActive(true);
				ItemInfo info = InfoProvider.getInfo(Data);

				if (View.TxtCount != null) {
					View.TxtCount.text = itemFormat.acceptFormat(CountFormat, Data);
				} else if (View.MeshProTxtCount != null) {
					View.MeshProTxtCount.text = itemFormat.acceptFormat(CountFormat, Data);
				}

				if (View.Image != null) {
					ItemInfoUtils.UpdateImage(View.Image, info);
				}
				if (AutoHint && _hintData == null) {
					// Assigned through the property, so the new hint reaches the button at once
					// when inited.
					HintData = HintUtils.GetItemHintData(Data, View.transform, HintType);
				}

				ItemPointHintData itemHintData = _hintData as ItemPointHintData;
				if (itemHintData != null) {
					itemHintData.Item = Data;
				}
				if (_hintData != null) {
					_hintData.Target = View.transform;
				}
			} else {
				ChangeActive(false);
			}
		}
	}
}

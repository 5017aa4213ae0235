/*
 * Typed base mediator that stores data and calls dataChanged once the data can be shown. Data set
 * while disabled or before init only raises a flag, and enable later replays dataChanged.
 * Overrides must call the base version to clear that flag.
 */
using System;
using Glib.utils;

namespace Brirerix.gui.controls {
	public class UiMediator<TData> : UIMediator {

		private TData _data;
		private bool _needValidateData = false;

		public sealed override void AcceptData(object data) {
			if (data != null && !(data is TData)) {
				throw new Exception(string.Format("{0} AcceptData expected {1} but received {2}", GetType(), typeof(TData), data.GetType()));
			}
			Data = (TData)data;
		}

		public TData Data {
			get {
				return _data;
			}
			set {
				_data = value;
				_needValidateData = true;
				if (State == UiMediatorState.Enabled && IsInited) {
					dataChanged();
				}
			}
		}

		protected override void enable() {
			base.enable();
			if (_needValidateData) {
				dataChanged();
			}
		}

		public virtual void dataChanged() {
			_needValidateData = false;
		}

		public override void Destroy(bool destroyGameObject = true) {
			base.Destroy(destroyGameObject);
			_needValidateData = false;
		}
	}
}

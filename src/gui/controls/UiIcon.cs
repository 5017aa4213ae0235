/*
 * Mediator that shows an image from an asset link and can attach a hint to its game object. The
 * hint is opened through the injected hint controller only while the mediator is enabled and
 * initialized. It is closed again on disable or when it is replaced.
 */
using Brirerix.gui.comp;
using Brirerix.gui.controls.hints;
using Brirerix.controller.hint;
using Mivotix.Di;

namespace Brirerix.gui.controls {
    
    
    public class UiIcon : UiMediator<utils.AssetLink, comp.CompImage> {
        
        [Inject]
        public HintController hintController;
        
        public HintData _hint;
        
        public HintData Hint {
            get {
                return _hint;
            }
            set {
                // The previous hint is closed before the field changes; otherwise it would stay
                // open with no reference left to close it.
                this.hideHint();
                this._hint = value;
                if ((this.State == UiMediatorState.Enabled) && this.IsInited) {
                    this.showHint();
                }
            }
        }
        
        private void showHint() {
            if ((this._hint != null)) {
                this._hint.Target = this.gameObject.transform;
                this.hintController.Open(this._hint);
            }
        }
        
        private void hideHint() {
            if ((this._hint != null)) {
                this.hintController.CloseHint(this._hint);
            }
        }
        
        protected override void enable() {
            base.enable();
            this.showHint();
        }
        
        protected override void disable() {
            base.disable();
            this.hideHint();
        }
        
        public override void dataChanged() {
            base.dataChanged();
            if ((this.View != null)) {
                // Validation is skipped when the link reports IsNull, which leaves the view as it
                // was.
                if ((!this.Data.IsNull())) {
                    this.View.Validate(this.Data);
                }
            }
        }
    }
}

/*
 * Mediator that owns a list of child mediators and carries its own lifecycle to them. Children are
 * enabled when added and when this mediator enters the enabled state. They are disabled when
 * removed or when this mediator disables, and destroyed with it. Animation resets also reach every
 * child.
 */
using System.Collections.Generic;
using Glib.utils;

namespace Brirerix.gui.controls {
    
    
    public class UiMediatorComposite<TData, TView> : UiMediator<TData, TView>, IUiMediatorComposite where TView : UnityEngine.Component {
        
        private List<IUIMediator> _childs;
        
        /// <summary>
        /// Duplicates are ignored; a new child is enabled at once, whatever the state of this
        /// mediator.
        /// </summary>
        public void AddChild(IUIMediator child) {
            if ((this._childs == null)) {
                this._childs = new List<IUIMediator>();
            }
            if ((this._childs.IndexOf(child) >= 0)) {
                return;
            }
            this._childs.Add(child);
            child.Enable();
        }
        
        public sealed override void ResetAnimations() {
            base.ResetAnimations();
            if (((this._childs != null) 
                        && (0 < this._childs.Count))) {
                // The loop runs over a copy, so a child that adds or removes children during its
                // reset does not change the list being iterated.
                IUIMediator[] childsCopy = new IUIMediator[this._childs.Count];
                this._childs.CopyTo(childsCopy);
                foreach (IUIMediator child in childsCopy) {
                    child.ResetAnimations();
                }
            }
        }
        
        public void RemoveChild(IUIMediator child) {
            if ((this._childs == null)) {
                return;
            }
            if ((this._childs.IndexOf(child) < 0)) {
                return;
            }
            this._childs.Remove(child);
            child.Disable();
        }
        
        protected sealed override void onStateEnabled() {
            if ((this._childs != null)) {
                // On both enable and disable, children change state before this mediator's base
                // code runs.
                foreach (IUIMediator child in this._childs) {
                    child.Enable();
                }
            }
            base.onStateEnabled();
        }
        
        public override void Destroy(bool destroyGameObject = true) {
            if ((this._childs != null)) {
                foreach (IUIMediator child in this._childs) {
                    child.Destroy(true);
                }
            }
            // Once the list is cleared, RemoveChild and ResetAnimations find no children, and a
            // later AddChild starts a new list.
            this._childs = null;
            base.Destroy(destroyGameObject);
        }
        
        protected override void disable() {
            if ((this._childs != null)) {
                foreach (IUIMediator child in this._childs) {
                    child.Disable();
                }
            }
            base.disable();
        }
    }
}

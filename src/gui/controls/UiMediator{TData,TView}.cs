/*
 * Adds a typed view to the mediator: Initialize finds the TView component on the given game object
 * and stores it as View before the base initialization runs.
 */
using System;

namespace Brirerix.gui.controls {
    public class UiMediator<TData, TView> : UiMediator<TData> where TView : UnityEngine.Component {
        
        public TView View {
            get;
            private set;
        }
        
        public override void Initialize(UnityEngine.GameObject view, UnityEngine.Transform parent = null) {
            View = view.GetComponent<TView>();
            // A game object without the component throws, naming the component type and the
            // object's full name.
            if ((null == View)) {
                throw new System.Exception(string.Concat("UiMediator:: Нет компонента ", typeof(TView), unityExt.GameObjectExtensions.GetFullName(view)));
            }
            base.Initialize(view, parent);
        }
        
        public void InitializeTyped(TView view, UnityEngine.Transform parent = null) {
            this.Initialize(view.gameObject, parent);
        }
    }
}

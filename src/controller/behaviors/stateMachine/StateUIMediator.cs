/*
 * Adapts a UI mediator to IState. Initialization, the inited flags and the Inited promise are
 * forwarded to the mediator. Enabling activates the mediator, enables it and attaches it to the
 * parent, and disabling reverses those steps. Configurate must be called with both objects before
 * any other member is used, since they all go through the mediator and parent.
 */
using System;

using Brirerix.gui.controls;

using org.osflash.signals;

using Mivotix.Di;

namespace Brirerix.controller.behaviors.stateMachine {
    public class StateUIMediator : StateBase {
        private IUIMediator _mediator;
		protected IUiMediatorComposite _parent;

        public void Configurate(IUIMediator mediator, IUiMediatorComposite parent) {
            if (mediator == null) throw new ArgumentNullException("mediator==null");
            if (parent == null) throw new ArgumentNullException("parent==null");
            _mediator = mediator;
            _parent = parent;
        }

        public override string ToString() {
            return _mediator != null ? _mediator.ToString() : "null";
        }

		public override bool IsInited => Mediator.IsInited;

		public override bool IsIniting => Mediator.IsIniting;

		public override void Initialize() {
			// The mediator is built under the parent's transform.
			Mediator.Initialize(_parent.gameObject.transform);
		}

		public override Promise Inited => Mediator.Inited;

		public IUIMediator Mediator => _mediator;

		protected override void enable()
		{
			Mediator.ChangeActive(true, "native");
			Mediator.Enable();
			_parent.AddChild(Mediator);
		}

		protected override void disable() {
			Mediator.ChangeActive(false, "native");
			Mediator.Disable();
            _parent.RemoveChild(Mediator);
        }

        protected override void destroy() {
            // Only the mediator is destroyed, and the parent is not touched here.
            Mediator.Destroy(true);
        }
    }
}

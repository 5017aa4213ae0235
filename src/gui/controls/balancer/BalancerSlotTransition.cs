/*
 * Extends a dynamic UI state transition so that playing its animation also plays a sound through
 * injected sound commands.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Object = UnityEngine.Object;
using Brirerix.controller.sound;
using Mivotix.Di;

namespace Brirerix.gui.controls.balancer {
    public class BalancerSlotTransition : controller.behaviors.stateMachine.StateTransitionDynamicUI<BalancerSlotViewModel> {
        /// <summary>
        /// Set by injection; playAnim dereferences it without a null check.
        /// </summary>
        [Inject] public ISoundCmds SoundCmds;

        public BalancerSlotTransition(IUiMediatorComposite parent, IUIMediator transitionMediator) : base(parent, transitionMediator) { }

        protected override void playAnim() {
            base.playAnim();
            SoundCmds.Play("esmeralda_basket_load");
        }

    }
}

/*
 * Applies one signed change to the real store. The order of steps matters: flip the sign if
 * negative is set, read the current count, clamp with ApplyCountRestriction, then throw if the
 * result would take the store below zero. A positive type 3 item must first be placed in a slot
 * through BoxCmds.SetBoxInSlot. A spend with asUseable set is recorded in UsableManager. Only then
 * is the store changed, after which PROCESS_ITEM_DELTA carries the applied change and PROCESS_ITEM
 * carries the resulting full item.
 */
using System;
using Glib.utils.commands;
using Brirerix.controller.box;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.localizeText;
using Brirerix.utils;
using Mivotix.Di;

namespace Brirerix.modules.resource.cmds {
    public class CmdProcessResource : ICommand {
        [Inject] public ResourceProxy ResourceProxy;
        [Inject] public IUsableManager UsableManager;
        [Inject] public ResourceSignals resourceSignals;
        [Inject] public IResourceCmds ResourceCmds;
        [Inject] public IBoxCmds BoxCmds;
        
        private ItemPoint _modifier;
        private bool _negative;
        private bool _asUseable;

        public CmdProcessResource Init(ItemPoint modifier, bool negative, bool asUseable) {
            // Cloned so that the sign flip and the clamping never touch the caller's item.
            _modifier = modifier.cloneItem();
            _negative = negative;
            _asUseable = asUseable;
            return this;
        }

        public void execute() {
            var negative = _negative;
            var asUseable = _asUseable;
            if (negative) {
                _modifier.count *= -1;
            }
            // Read before the restriction and used for the below-zero check. Example: store 5,
            // modifier -8 gives -3, which throws.
            var currentCount = ResourceProxy.RealStore.GetCount(_modifier);
            this.ResourceCmds.ApplyCountRestriction(_modifier, ResourceProxy.RealStore);
            // Throwing here leaves the store and the signals untouched.
            if (currentCount + _modifier.count < 0) throw new Exception($"CmdProcessResource NEGATIVE VALUE:: modifier={_modifier} currentCount=:{currentCount}");
            if(_modifier.type == 3 && _modifier.count > 0){
                var set = BoxCmds.SetBoxInSlot(_modifier);
                // If no slot takes the box, nothing is stored and no signal is sent.
                if(!set) return;
            }
            if (asUseable && _modifier.count < 0) {
                UsableManager.addToUseable(_modifier.cloneItem());
            }
            ResourceProxy.RealStore.AppendCount(_modifier.type, _modifier.id, _modifier.count);
            resourceSignals.PROCESS_ITEM_DELTA.dispatch(_modifier);
            resourceSignals.PROCESS_ITEM.dispatch(ResourceProxy.RealStore.GetItem(_modifier, true));
        }
    }
}

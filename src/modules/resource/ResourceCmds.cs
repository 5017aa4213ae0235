/*
 * Turns each resource request into a command taken from the injector, sets it up with Init and
 * runs it at once, so callers never deal with the command classes. The list overloads only
 * forward: Process runs one command per modifier, and the single-item CheckAndBuy wraps its item
 * in a one-element list. Purchase checks report their outcome only through callbacks.
 */
using System;
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.modules.resource.cmds;
using Brirerix.utils;
using UnityEngine;
using Mivotix.Di;
using IInjector = Mivotix.Di.IInjector;

namespace Brirerix.modules.resource {
    public class ResourceCmds : IResourceCmds {
        [Inject] public IInjector Injector;

        /// <summary>
        /// A null or empty list does nothing; otherwise each modifier gets its own command, in list
        /// order, with the same flags.
        /// </summary>
        public void Process(List<ItemPoint> modifiers, bool negative=false, bool asUseable = true) {
            if (modifiers == null || modifiers.Count == 0) return;
            foreach (var modifier in modifiers) {
                Process(modifier, negative, asUseable);
            }
        }

        public void Process(ItemPoint modifier, bool negative = false, bool asUseable = true) {
            var command = Injector.GetInstance<CmdProcessResource>().Init(modifier, negative, asUseable);
            command.execute();
        }

        public string CheckAndBuy(ItemPoint item, int nerType, Action onComplete, Action onFail = null) {
            return CheckAndBuy(new List<ItemPoint>() {item}, nerType, onComplete, onFail);
        }

        /// <summary>
        /// Always returns null. Success or failure arrives through onComplete or onFail, possibly
        /// much later when the NER window path is taken.
        /// </summary>
        public string CheckAndBuy(List<ItemPoint> items, int nerType, Action onComplete, Action onFail = null) {
            var command = Injector.GetInstance<CmdCheckAndBuy>().Init(items, nerType, onComplete, onFail);
            command.execute();
            return null;
        }

        public void OpenNer(List<ItemPoint> items) {
            Injector.GetInstance<CmdOpenNerWindow>().Init(items).execute();
        }

        public void Sell(ItemPoint item, Vector3 dropPosition) {
            Injector.GetInstance<CmdSellItem>().Init(item, dropPosition).execute();
        }

        public void ApplyCountRestriction(ItemPoint target, ResourceStore store) {
            var command = Injector.GetInstance<CmdApplyCountRestriction>().Init(target, store);
            command.execute();
        }

        public void ShowSellUI(ItemPoint item, RectTransform position) {
            Injector.GetInstance<CmdShowSellItemWindow>().Init(item, position).execute();
        }
    }
}

/*
 * Entry point for playing item drops: each call resolves a command instance from the injector,
 * initialises it and executes it at once. Plus sends OrderAward data to DropPlusOrderAward and
 * every other type to DropPlus. The Minus variants each reduce their input to one world-UI point,
 * and Fake reports drops as finished without animating them.
 */
using System.Collections.Generic;
using Brirerix.gui.controls.drop;
using UnityEngine;
using Brirerix.items;
using Brirerix.gui.utils;
using Mivotix.Di;
using Brirerix.gui.core;
using Brirerix.ov.info;
using Brirerix.inputs;

namespace Brirerix.controller.drop {

    public class DropCmds : IDropCmds {

        [Inject]
        public IInjector injector;

        [Inject]
        public UIUtils UIUtils;

        private CmdDropFinishPosition _cmdGetPosition;

        public DropCmds() {

        }

        public void BoxDrop (List<ItemPoint> items, AssetLink assetData) {
            injector.GetInstance<DropBox>().Init(items, assetData).execute();
        }

        public void Fake (List<ItemPoint> items, bool plus = true) {
            injector.GetInstance<DropFake>().Init(items, plus).execute();
        }

        public void Fake (ItemPoint item, bool plus = true) {
            injector.GetInstance<DropFake>().Init(item, plus).execute();
        }

        public void Plus(DropPlusCallData data) {
            CmdDrop cmd = null;
            // Only OrderAward has its own command; the default branch also covers crafting, money,
            // plant and storage-sell data.
            switch (data.Type) {
                case DropPlusCallTypes.OrderAward: cmd = injector.GetInstance<DropPlusOrderAward>().Init(data); break;

                default: cmd = injector.GetInstance<DropPlus>().Init(data); break;
            }
            if (cmd != null) {
                cmd.Delay = data.StartDelay;
                cmd.execute();
            }
        }

        public void Minus (List<ItemPoint> items, int cellX, int cellY) {
            Minus(items, UIUtils.BrirerixObjectToWorldUI(cellX, cellY));
        }

        public void Minus (List<ItemPoint> items) {
            Minus(items, UIUtils.WorldUIScreenCenter());
        }

        public void Minus (List<ItemPoint> items, Vector3 worldUIPosition) {
            // Zero-count entries are stripped first, and the call returns without a command when
            // nothing remains, so a list holding only (0, 2, 0) plays no animation.
            if (items != null) {
                items = ItemUtils.removeZeroCountByItems(items);
            }
            if (items == null || items.Count == 0) {
                return;
            }
            injector.GetInstance<CmdDropMinus>().Init(items, worldUIPosition).execute();
        }

        public void Minus (List<ItemPoint> items, RectTransform position) {
            if (position == null) {
                Minus(items);
            } else {
                Minus(items, UIUtils.GetTransformBounds(position).center);
            }
        }

        public Vector3 GetDropFinishPosition (ItemPoint item) {
            // One finish-position command is created on first use and re-initialised for every
            // item, so repeated lookups do not resolve new instances. Its Result is read straight
            // after execute.
            if (_cmdGetPosition == null) {
                _cmdGetPosition = injector.GetInstance<CmdDropFinishPosition>().Init(item);
            }
            _cmdGetPosition.Init(item);
            _cmdGetPosition.execute();
            return _cmdGetPosition.Result;
        }

    }
		
}

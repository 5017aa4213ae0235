/*
 * Computes the world position a dropped item should fly to. The first execute that finds the main
 * menu mediator initialised caches its coin, XP, diamond and star targets. execute then picks a
 * target from the item's type and id and stores it in Result. Call Init before execute and read
 * Result after it.
 */
using Glib.utils.commands;
using Brirerix.controller.storageCounter;
using Brirerix.gui.controls;
using Brirerix.gui.core;
using Brirerix.items;
using Brirerix.model.provider;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.controller.drop
{
    public class CmdDropFinishPosition : ICommand
    {
        private ItemPoint _item;
        private Vector3 _result;
        /// <summary>
        /// Used as Result when the matching target has not been cached yet, so callers can compare
        /// against it.
        /// </summary>
        public Vector3 EmptyVector = new Vector3(0, 0 , 2015.0f);

        private GameObject CoinsPosition;
        private GameObject XPPosition;
        private GameObject DiamondsPosition;
        private GameObject StarPosition;
        [Inject] public Brirerix.gui.core.UIRootMngProxy ui;
        [Inject] public UIUtils UIUtils;
        [Inject] public StorageProxyProvider StorageProxyProvider;
        [Inject] public StorageCounterService StorageCounterService;


        public CmdDropFinishPosition Init(ItemPoint item)
        {
            _item = item;

            return this;
        }

        public Vector3 Result
        {
            get
            {
                return _result;
            }
        }

        public void execute()
        {
            // The lookup is retried on every execute until the main menu is initialised. Only
            // CoinsPosition is tested because all four targets are assigned together.
            if (CoinsPosition == null)
            {
                var mediator = ui.GetMediator("MainMenu") as UiMainMenu;
                if (mediator != null && mediator.IsInited == true)
                {
                    CoinsPosition = mediator.View.CoinsDropTarget.gameObject;
                    XPPosition = mediator.View.XPDropTarget.gameObject;
                    DiamondsPosition = mediator.View.DiamondsDropTarget.gameObject;
                    StarPosition = mediator.View.StarsDropTarget.gameObject;
                }
            }

            // Type 0 ids 2, 0, 1 and 5 go to the coins, XP, diamonds and stars targets. Any other
            // type-0 id uses the default drop position, shifted on x when its storage id is 1 or
            // 2. Every non-zero type uses the default position.
            if (_item.type == 0)
            {
                switch (_item.id)
                {
                    case 2:
                        _result = CoinsPosition != null ? CoinsPosition.transform.position : EmptyVector;
                        break;
                    case 0:
                        _result = XPPosition != null ? XPPosition.transform.position : EmptyVector;
                        break;
                    case 1:
                        _result = DiamondsPosition != null ? DiamondsPosition.transform.position : EmptyVector;
                        break;
                    case 5:
                        _result = StarPosition != null ? StarPosition.transform.position : EmptyVector;
                        break;
                    default:
                        var storageId = StorageProxyProvider.GetStorageId(_item);

                        if (storageId == 1 || storageId == 2)
                        {
                            // Example: a default position with x = 300 becomes x = 165 for these
                            // storage ids.
                            var pos = UIUtils.DefaultDropPosition();
                            pos.x += -135;
                            _result = pos;
                        }
                        else
                        {
                            _result = UIUtils.DefaultDropPosition();
                        }

                        break;
                }
            }
            else
            {
                _result = UIUtils.DefaultDropPosition();
            }
        }
    }
}

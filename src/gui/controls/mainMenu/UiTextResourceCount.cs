/*
 * Text mediator that shows a resource count formatted by StringUtils.ToDigitString. ItemType and
 * ItemId may be set before or after init. Before init they are stored and copied into the updater
 * when init builds it; after init each setter forwards its value and revalidates at once. Enable
 * writes the updater's current count without real-time flagging.
 */
using Brirerix.gui.behaviours;
using Brirerix.gui.comp;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.model.proxy.localizeText;
using TMPro;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.gui.controls.mainMenu
{
    public class UiTextResourceCount : UiMediator<TextData, LocalizeText>
    {
        [Inject] public UIBehaviorBuilder UIBehaviorBuilder;

        private UIBehaviorResourceUpdater _updateCountBeh;

        private int _itemType;
        private int _itemId;

        public UiTextResourceCount() { }
        public int ItemType
        {
            get => _itemType;
            set
            {
                _itemType = value;
                // The updater is null before init, and then only the field is stored.
                if (_updateCountBeh != null)
                {
                    _updateCountBeh.ItemType = ItemType;
                    // Each setter validates separately, so setting type and then id validates
                    // twice, the first time with the new type and the old id.
                    _updateCountBeh.Validate(true);
                }
            }
        }

        public int ItemId
        {
            get => _itemId;
            set
            {
                _itemId = value;
                if (_updateCountBeh != null)
                {
                    _updateCountBeh.ItemId = ItemId;
                    _updateCountBeh.Validate(true);
                }
            }
        }

        protected override void init()
        {
            base.init();
            _updateCountBeh = UIBehaviorBuilder.BuildResourceUpdater(this, updateCount, true);
            _updateCountBeh.ItemType = ItemType;
            _updateCountBeh.ItemId = ItemId;
            AddBehavior(_updateCountBeh);
        }

        protected override void enable()
        {
            base.enable();
            // Shows the updater's stored Count immediately on enable instead of waiting for a
            // change.
            updateCount(_updateCountBeh.Count, false);
        }

        void updateCount(int count, bool isRealtime)
        {
            // isRealtime is ignored; text always updates instantly.
            View.Text = StringUtils.ToDigitString(count);
        }
    }
}

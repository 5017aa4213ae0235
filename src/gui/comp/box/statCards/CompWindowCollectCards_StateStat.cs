/*
 * Binds the statistics state of the cards window: storage, reputation, academy and continue
 * buttons, a separate text for the storage button, and a CompSimpleList of items. Validate runs
 * the base check, then asserts all six references.
 */
using Brirerix.gui.comp.list;
using UnityEngine;

namespace Brirerix.gui.comp.box.statCards {
    public class CompWindowCollectCards_StateStat : UIComp
    {
        [SerializeField] public GameButton BtnStorage;
        /// <summary>
        /// BtnStorageText is the only button text held here, because the other buttons are plain
        /// GameButtons without a text reference.
        /// </summary>
        [SerializeField] public LocalizeText BtnStorageText;
        [SerializeField] public GameButton BtnReputation;
        [SerializeField] public GameButton BtnAcademy;
        [SerializeField] public GameButton BtnContinue;
        [SerializeField] public CompSimpleList ItemsList;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(BtnStorage, "BtnStorage");
            AssertNotNull(BtnReputation, "BtnReputation");
            AssertNotNull(BtnAcademy, "BtnAcademy");
            AssertNotNull(ItemsList, "ItemsList");
            AssertNotNull(BtnContinue, "BtnContinue");
            AssertNotNull(BtnStorageText, "BtnStorageText");
        }
    }
}

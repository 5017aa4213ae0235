/*
 * Binds a root window's background image, a TextMeshPro value field and two LocalizeText fields.
 * Validate runs the base check, then passes all four references to AssertNotNull.
 */
using TMPro;
using UnityEngine;

namespace Brirerix.gui.comp.anons {
    public class CompWindowAnons : CompRoot
    {
        [SerializeField] public CompImage Bg;
        [SerializeField] public TMP_Text ConditionsValue;
        [SerializeField] public LocalizeText ConditionsTxt;
        [SerializeField] public LocalizeText TxtInfo;
        

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(Bg, "Bg");
            AssertNotNull(ConditionsValue, "ConditionsValue");
            AssertNotNull(ConditionsTxt, "ConditionsTxt");
            AssertNotNull(TxtInfo, "TxtInfo");
        }
    }
}

/*
 * Crafting hint window root holding head and description texts, a timer, the eight-direction arrow
 * set, a TrueSizeObject, a simple item list and an output item point. It adds no Validate check.
 */
using TMPro;
using UnityEngine;
using Brirerix.gui.comp.item;
using Brirerix.gui.comp.list;

namespace Brirerix.gui.comp.hint {
    public class CompHintCraft : CompRoot {
        [SerializeField] public LocalizeText Head;
        [SerializeField] public LocalizeText Description;
        [SerializeField] public CompTimer Timer;
        [SerializeField] public CompArrows8 CompArrows8;
        [SerializeField] public GameObject TrueSizeObject;
        [SerializeField] public CompSimpleList Items;
        [SerializeField] public CompItemPoint Out;
    }
}

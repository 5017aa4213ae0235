/*
 * Holds serialized references for the single-message mailbox view: a back button, an image, head
 * and description texts, a localized reward text, a static awards list, and two text buttons.
 * Validate runs the base checks, then asserts every one of these references is assigned.
 */
using Brirerix.gui.comp.list;
using TMPro;
using UnityEngine;

namespace Brirerix.gui.comp.mailbox
{
    public class CompMailboxStateMessageView : UIComp
    {
        [SerializeField] public CompImage Image;
        [SerializeField] public GameButton ButtonBack;
        [SerializeField] public TextMeshProUGUI TxtHead;
        [SerializeField] public TextMeshProUGUI TxtDescription;
        [SerializeField] public LocalizeText TxtReward;
        [SerializeField] public CompListStatic AwardsList;
        [SerializeField] public TextGameButton FacebookButton;
        [SerializeField] public TextGameButton GetAwardButton;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(ButtonBack, nameof(ButtonBack));
            AssertNotNull(Image, nameof(Image));
            AssertNotNull(TxtHead, nameof(TxtHead));
            AssertNotNull(TxtDescription, nameof(TxtDescription));
            AssertNotNull(TxtReward, nameof(TxtReward));
            AssertNotNull(AwardsList, nameof(AwardsList));
            AssertNotNull(FacebookButton, nameof(FacebookButton));
            AssertNotNull(GetAwardButton, nameof(GetAwardButton));
        }
    }
}

/*
 * Holds serialized references for a mailbox message entry: an image, head, description and date
 * texts, two text buttons, an award icon and a notification object. It adds no behaviour of its
 * own. Validate runs the base checks, then asserts each reference so incomplete prefab wiring is
 * reported.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Brirerix.gui.comp.mailbox
{
    public class CompMailboxMessageNormal : UIComp
    {
        [SerializeField] public CompImage Image;
        [SerializeField] public TextMeshProUGUI TxtHead;
        [SerializeField] public TextMeshProUGUI TxtDescription;
        [SerializeField] public TextMeshProUGUI TxtDate;
        [SerializeField] public TextGameButton FacebookButton;
        [SerializeField] public TextGameButton OpenButton;
        [SerializeField] public Image AwardIcon;
        [SerializeField] public GameObject TargetNotif;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(Image, nameof(Image));
            AssertNotNull(TxtHead, nameof(TxtHead));
            AssertNotNull(TxtDescription, nameof(TxtDescription));
            AssertNotNull(TxtDate, nameof(TxtDate));
            AssertNotNull(FacebookButton, nameof(FacebookButton));
            AssertNotNull(OpenButton, nameof(OpenButton));
            AssertNotNull(AwardIcon, nameof(AwardIcon));
            AssertNotNull(TargetNotif, nameof(TargetNotif));
        }
    }
}

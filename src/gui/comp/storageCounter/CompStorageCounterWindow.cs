/*
 * Counter window root holding a slider object, an icon and three float layout values set in the
 * Inspector; Validate checks the slider and icon after CompRoot's checks.
 */
namespace Brirerix.gui.comp.storageCounter
{
  using UnityEngine;

  public class CompStorageCounterWindow : CompRoot
  {
    [SerializeField]
    public GameObject CounterSlider;

    [SerializeField]
    public CompImage CounterIcon;

    /// <summary>
    /// [Space] only adds a gap above the field in the Inspector.
    /// </summary>
    [SerializeField][Space]
    public float SlotPaddingY;

    [SerializeField][Space]
    public float SliderMinX;
    [SerializeField]
    public float SliderMaxX;

    public override void Validate()
    {
      base.Validate();
      AssertNotNull(CounterSlider, "CounterSlider");
      AssertNotNull(CounterIcon, "CounterIcon");
      AssertNotNull(SlotPaddingY, "SlotPaddingY");
    }
  }
}

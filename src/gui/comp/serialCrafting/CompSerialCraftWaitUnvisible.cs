/*
 * Keeps its Image hidden: each frame Update deactivates the Image's GameObject whenever it is
 * active, and Validate reports a missing Image.
 */
namespace Brirerix.gui.comp.serialCrafting
{
  using UnityEngine;
  using UnityEngine.UI;

  public class CompSerialCraftWaitUnvisible : UIComp
  {
    public Image Image;

    public override void Validate()
    {
      base.Validate();
      AssertNotNull(Image, "Image");
    }

    private void Update()
    {
      if (Image != null && Image.gameObject.activeSelf)
      {
        Image.gameObject.SetActive(false);
      }
    }
  }
}

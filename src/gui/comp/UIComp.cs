/*
 * Base for UI components that check their serialized references: Unity's OnValidate calls the
 * virtual Validate, and subclasses override it, call base first and pass each field to
 * AssertNotNull.
 */
namespace Brirerix.gui.comp
{
  using UnityEngine;

  public class UIComp : MonoBehaviour
  {
    private void OnValidate()
    {
      Validate();
    }

    public virtual void Validate()
    {
    }

    /// <summary>
    /// Typed as Component, so Unity's overloaded == also treats destroyed or missing objects as
    /// null; the object overload compares plain references.
    /// </summary>
    public void AssertNotNull(Component beh, string behName)
    {
      if (beh == null)
      {
        PrintAssert(behName, gameObject, this);
      }
    }

    public void AssertNotNull(object beh, string behName)
    {
      if (beh == null)
      {
        PrintAssert(behName, gameObject, this);
      }
    }

    public void AssertNotNull(GameObject beh, string behName)
    {
      if (beh == null)
      {
        PrintAssert(behName, gameObject, this);
      }
    }

    public static void PrintAssert(string fieldName, GameObject gameObject, Component component)
    {
      for (Transform transform = gameObject.transform; transform.parent && transform.parent.parent; transform = transform.parent){}
    }
  }
}

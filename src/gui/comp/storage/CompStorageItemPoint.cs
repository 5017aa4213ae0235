/*
 * Storage variant of CompItemPoint that adds a renderer button and no checks.
 */
namespace Brirerix.gui.comp.storage
{
  using item;
  using UnityEngine;

  public class CompStorageItemPoint : CompItemPoint
  {
    [SerializeField]
    public GameButton RendererButton;
  }
}

/*
 * Asset load operation with empty start and update steps; its reset clears the base request data
 * and then its own path field.
 */
using UnityEngine;
namespace Brirerix.Glib.assets
{
  public class AssetLoadOperationLocalMode : AssetLoadOperation
  {
    private string _assetPath;

    protected override void start()
    {
    }

    protected override void update()
    {
    }

    protected override void reset()
    {
      base.reset();
      this._assetPath = (string) null;
    }
  }
}

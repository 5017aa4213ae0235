/*
 * View data for one farm slot; RandomAnimationName is null while AnimationNames is unset, and is
 * otherwise drawn via Mat.RandomElement.
 */
using System.Collections.Generic;
using Brirerix.gui.utils;

namespace Brirerix.model.proxy.farms {
  public class FarmSlotViewInfo {
    public string slotState;
    public AssetLink Asset;
    public List<string> AnimationNames;
    public string RandomAnimationName => AnimationNames != null ? Mat.RandomElement (AnimationNames) : null;
  }
}

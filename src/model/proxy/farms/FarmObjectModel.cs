/*
 * During init, appends the animal uids from the farm state to AnimalUids, and exposes the main
 * module info cast to FarmInfo.
 */
using System.Collections.Generic;
using Brirerix.confs;
using Brirerix.objects;

namespace Brirerix.model.proxy.farms {
  public class FarmObjectModel : BrirerixObjectModel {
    public readonly List<int> AnimalUids = new List<int>();
    protected override void init (gameObjs.StateModel stateModel, int currentTime) {
      base.init (stateModel, currentTime);

      var state = stateModel.GetInfo<FarmStateModel> (ModuleId.FARM.id);
      if (state != null) {
        AnimalUids.AddRange (state.AnimalUids);
      }
    }

    public FarmInfo FarmInfo {
      get { return Info?.MainModuleInfo as FarmInfo; }
    }
  }
}

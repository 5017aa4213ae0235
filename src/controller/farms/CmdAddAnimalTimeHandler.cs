using Mivotix.Di;
using Brirerix.model.proxy.farms;
using Brirerix.objects;
using Glib.utils.commands;
using Brirerix.controller.recipes;

namespace Brirerix.controller.farms
{
  /// <summary>
  /// Run after a recipe is attached to an animal; a null model is ignored.
  /// </summary>
  public class CmdAddAnimalTimeHandler : Command
  {
    [Inject]
    public AnimalSignals AnimalSignals;
    [Inject]
    public AnimalUtils AnimalUtils;
    [Inject]
    public RecipesCmds RecipesCmds;

    private AnimalObjectModel _animalObjectModel;

    public ICommand Init(AnimalObjectModel animalObjectModel)
    {
      _animalObjectModel = animalObjectModel;
      return this;
    }
    public override void execute()
    {
      base.execute();

      if (_animalObjectModel == null)
      {
        return;
      }

      if (AnimalUtils.IsAnimalReady(_animalObjectModel))
      {
        _animalObjectModel.AnimalState = AnimalState.COMPLETE;
        AnimalSignals.OnStateChanged.dispatch(_animalObjectModel);
      }
      else
      {
        // Not ready yet, so the animal waits on its recipe timer instead of changing state.
        RecipesCmds.AddWaiting(_animalObjectModel, AnimalUtils.GetAnimalRecipe(_animalObjectModel));
      }
    }
  }
}

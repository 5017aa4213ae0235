using Brirerix.locations;
using Mivotix.Di;
using Brirerix.model.proxy.farms;
using Brirerix.gui.utils;
using Brirerix.controller.sound;
using Brirerix.model.provider;
using Brirerix.gui.core;
using Glib.utils.commands;

namespace Brirerix.controller.farms
{
  public class CmdShowAnimalWindow : Command
  {
    [Inject]
    public IUIRootManager ui;
    [Inject]
    public UIDataUtils UIDataUtils;
    [Inject]
    public ISoundCmds SoundCmds;
    [Inject]
    public SoundProvider SoundProvider;


    FarmObjectModel _farmModule;

    public ICommand Init(FarmObjectModel farmModule)
    {
      _farmModule = farmModule;
      return this;
    }

    /// <summary>
    /// A null farm opens nothing; the click sound plays before the window opens.
    /// </summary>
    public override void execute()
    {
      base.execute();

      if (_farmModule == null)
        return;

      var data = UIDataUtils.AnimalWindowData();
      data.Data = _farmModule;
      SoundCmds.Play(SoundProvider.GetAnimalClick(_farmModule.FarmInfo.AnimalId));

      ui.Open(data);
    }
  }
}

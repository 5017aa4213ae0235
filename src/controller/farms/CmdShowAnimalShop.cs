using Glib.utils.commands;

namespace Brirerix.controller.farms
{
  /// <summary>
  /// Only stores the farm uid; execute does nothing beyond the base command.
  /// </summary>
  public class CmdShowAnimalShop : Command
  {
    public int FarmUid;

    public ICommand Init(int farmUid)
    {
      FarmUid = farmUid;
      return this;
    }

    public override void execute()
    {
      base.execute();
    }
  }
}

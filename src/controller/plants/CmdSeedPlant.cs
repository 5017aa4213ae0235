using Glib.utils.commands;
using Brirerix.locations.cmds;
using Brirerix.model.proxy;
using Brirerix.model.proxy.plant;
using Brirerix.model.provider;
using Brirerix.net.bridge;
using Brirerix.objects;
using Mivotix.Di;

namespace Brirerix.controller.plants
{
    /// <summary>
    /// Sows a crop on a field by replacing the field object with the crop's object.
    /// </summary>
    public class CmdSeedPlant : Command
    {
        [Mivotix.Di.Inject]
        public INetBridge_GameObjectPlant Srv;

        [Mivotix.Di.Inject]
        public ILocationCmds LocationCmds;

        [Mivotix.Di.Inject]
        public Brirerix.controller.sound.ISoundCmds SoundCmds;

        [Mivotix.Di.Inject]
        public SoundProvider SoundProvider;

        private FieldObjectModel _objectModel;

        private FieldCropModel _fieldCropModel;

        public new ICommand Init(FieldObjectModel objectModel, FieldCropModel fieldCropModel)
        {
            _objectModel = objectModel;
            _fieldCropModel = fieldCropModel;
            return this;
        }

        public override void execute()
        {
            base.execute();
            // The "Seed" lock key blocks a second sowing on the same field before the replacement
            // lands.
            if (_objectModel.ContainsLockKey("Seed")) return;
            _objectModel.Lock("Seed");
            Srv.Seed(_objectModel.Uid, _fieldCropModel.GoodInfo.id);
            // Runs right away without waiting for the server response.
            onSeed();
        }

        void onSeed()
        {
            SoundCmds.Play(SoundProvider.GetPlantSeed(_objectModel.Info.Id));
            LocationCmds.ReplaceObject(_objectModel, _fieldCropModel.ObjectInfo.Id);
        }
    }
}

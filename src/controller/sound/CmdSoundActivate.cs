/*
 * Restores the music and sound flags from the saved profile volumes, treating any volume above
 * zero as on, and then activates the background music service.
 */
using Brirerix.model.proxy.sound;
using Brirerix.modules.profileOptions;
using Glib.utils.commands;

namespace Brirerix.controller.sound
{
    public class CmdSoundActivate : Command
    {
        [Mivotix.Di.Inject] public SoundMusicService SoundMusicService;
        [Mivotix.Di.Inject] public SoundProxy SoundProxy;
        [Mivotix.Di.Inject] public ProfileOptions ProfileOptions;

        public CmdSoundActivate()
        {
        }

        public override void execute()
        {
            base.execute();

            SoundProxy.MusicOn = ProfileOptions.Music.volume > 0;
            SoundProxy.SoundOn = ProfileOptions.Sound.volume > 0;

            // This call must follow the flag updates, because the service reads MusicOn to decide
            // whether to start playing.
            SoundMusicService.Activate();
        }
    }
}

/*
 * Switches music on or off. Init stores the requested state as the inverse of mute. If that state
 * differs from SoundProxy.MusicOn, execute stops music when turning it off, saves the flag and a
 * profile volume of 1 or 0, then dispatches MusicMuteChanged.
 */
using Brirerix.model.proxy.sound;
using Brirerix.modules.profileOptions;
using Glib.utils.commands;

namespace Brirerix.controller.sound
{
    public class CmdMuteMusic : ICommand
    {
        [Mivotix.Di.Inject] public SoundProxy SoundProxy;
        [Mivotix.Di.Inject] public ISoundCmds SoundCmds;
        [Mivotix.Di.Inject] public SoundSignals SoundSignals;
        [Mivotix.Di.Inject] public ProfileOptions ProfileOptions;

        private bool _isOn;

        public CmdMuteMusic()
        {
        }

        public void execute()
        {
            if (_isOn != SoundProxy.MusicOn)
            {
                if (!_isOn)
                {
                    SoundCmds.StopMusic();
                }

                // The flag is updated before the dispatch so that listeners such as
                // SoundMusicService read the new MusicOn.
                SoundProxy.MusicOn = _isOn;
                ProfileOptions.Music.volume = _isOn ? 1 : 0;

                SoundSignals.MusicMuteChanged.dispatch();
            }
        }

        public CmdMuteMusic Init(bool mute)
        {
            _isOn = !mute;
            return this;
        }
    }
}

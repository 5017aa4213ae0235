/*
 * Switches sound effects on or off the same way as the music command. One SoundOn flag and one
 * profile volume cover both ordinary and UI sounds, so turning sound off stops both kinds.
 */
using Brirerix.model.proxy.sound;
using Brirerix.modules.profileOptions;
using Glib.utils.commands;

namespace Brirerix.controller.sound
{
    public class CmdMuteSound : ICommand
    {
        [Mivotix.Di.Inject] public SoundProxy SoundProxy;
        [Mivotix.Di.Inject] public ISoundCmds SoundCmds;
        [Mivotix.Di.Inject] public SoundSignals SoundSignals;
        [Mivotix.Di.Inject] public ProfileOptions ProfileOptions;

        private bool _isOn;

        public CmdMuteSound()
        {
        }

        public void execute()
        {
            // Does nothing when the state already matches, which avoids a redundant
            // SoundMuteChanged dispatch.
            if (_isOn != SoundProxy.SoundOn)
            {
                if (!_isOn)
                {
                    SoundCmds.StopSound();
                    SoundCmds.StopUiSound();
                }

                SoundProxy.SoundOn = _isOn;
                ProfileOptions.Sound.volume = _isOn ? 1 : 0;

                SoundSignals.SoundMuteChanged.dispatch();
            }
        }

        public CmdMuteSound Init(bool mute)
        {
            _isOn = !mute;
            return this;
        }
    }
}

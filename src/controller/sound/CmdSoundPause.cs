/*
 * Pauses audio of the type given to Init by passing it to SoundsManager.Pause in execute; Init
 * returns the command so it can be executed in one chained call.
 */
using Brirerix.sound;
using Glib.utils.commands;

namespace Brirerix.controller.sound
{
    public class CmdSoundPause : Command
    {
        private AudioTypes _audioTypes;

        public CmdSoundPause()
        {
        }

        public override void execute()
        {
            base.execute();

            SoundsManager.Pause(_audioTypes);
        }

        public ICommand Init(AudioTypes aAudioTypes)
        {
            _audioTypes = aAudioTypes;
            return this;
        }
    }
}

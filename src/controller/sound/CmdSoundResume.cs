using Brirerix.sound;
using Glib.utils.commands;

namespace Brirerix.controller.sound
{
    /// <summary>
    /// Resumes paused clips of one audio type.
    /// </summary>
    public class CmdSoundResume : Command
    {
        private AudioTypes _audioTypes;

        public CmdSoundResume()
        {
        }

        public override void execute()
        {
            base.execute();

            SoundsManager.Resume(_audioTypes);
        }

        /// <summary>
        /// Must be called before execute to pick the audio type.
        /// </summary>
        public ICommand Init(AudioTypes aAudioTypes)
        {
            _audioTypes = aAudioTypes;
            return this;
        }
    }
}

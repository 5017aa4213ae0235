using Brirerix.sound;
using Glib.utils.commands;

namespace Brirerix.controller.sound
{
    /// <summary>
    /// Stops every playing clip of one audio type.
    /// </summary>
    public class CmdSoundStop : Command
    {
        private AudioTypes _audioTypes;

        public CmdSoundStop()
        {
        }

        public override void execute()
        {
            base.execute();

            SoundsManager.Stop(_audioTypes);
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

/*
 * Signals shared by the sound commands: SoundStart and SoundComplete carry the SoundData of a clip
 * that begins or finishes, and the two mute signals fire after a mute flag changes.
 */
using Brirerix.model.proxy.sound;
using org.osflash.signals;

namespace Brirerix.controller.sound
{
    public class SoundSignals
    {
        public Signal<SoundData> SoundStart = new Signal<SoundData>();
        public Signal<SoundData> SoundComplete = new Signal<SoundData>();

        public Signal SoundMuteChanged = new Signal();
        public Signal MusicMuteChanged = new Signal();
    }
}

/*
 * Declares sound control: activation, playback by key or by SoundData, pause, resume and stop for
 * music, sound and UI sound, and mute for sound and music only.
 */
using Brirerix.model.proxy.sound;

namespace Brirerix.controller.sound
{
    public interface ISoundCmds
    {
        void Activate();
        
        void Play(string key);
        void Play(SoundData aSoundData);

        void PauseMusic();
        void PauseSound();
        void PauseUiSound();

        void ResumeMusic();
        void ResumeSound();
        void ResumeUiSound();

        void StopMusic();
        void StopSound();
        void StopUiSound();

        void MuteSound(bool mute);
        void MuteMusic(bool mute);
    }
}

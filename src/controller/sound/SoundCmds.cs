/*
 * Gives the game one entry point for audio. Each method obtains a command from the injector,
 * configures it with Init where needed and executes it immediately. Pause, resume and stop each
 * come in three variants that differ only in the AudioTypes passed: Music, Sound or UiSound.
 */
using Brirerix.model.proxy.sound;
using Brirerix.sound;
using Mivotix.Di;

namespace Brirerix.controller.sound
{
    public class SoundCmds : ISoundCmds
    {
        [Mivotix.Di.Inject] public IInjector Injector;
        [Mivotix.Di.Inject] public SoundProxy SoundProxy;

        public SoundCmds()
        {
        }

        /// <summary>
        /// Restores the on/off flags from the profile before starting the background music.
        /// </summary>
        public void Activate()
        {
            Injector.GetInstance<CmdSoundActivate>().execute();
        }

        public void Play(string key)
        {
            // Looks up the SoundData by key. A null result reaches CmdSoundPlay.Init, which then
            // leaves execute with nothing to load.
            Play(SoundProxy.GetSound(key));
        }

        public void Play(SoundData aSoundData)
        {
            Injector.GetInstance<CmdSoundPlay>().Init(aSoundData).execute();
        }

        public void PauseMusic()
        {
            Injector.GetInstance<CmdSoundPause>().Init(AudioTypes.Music).execute();
        }

        public void PauseSound()
        {
            Injector.GetInstance<CmdSoundPause>().Init(AudioTypes.Sound).execute();
        }

        public void PauseUiSound()
        {
            Injector.GetInstance<CmdSoundPause>().Init(AudioTypes.UiSound).execute();
        }

        public void ResumeMusic()
        {
            Injector.GetInstance<CmdSoundResume>().Init(AudioTypes.Music).execute();
        }

        public void ResumeSound()
        {
            Injector.GetInstance<CmdSoundResume>().Init(AudioTypes.Sound).execute();
        }

        public void ResumeUiSound()
        {
            Injector.GetInstance<CmdSoundResume>().Init(AudioTypes.UiSound).execute();
        }

        public void StopMusic()
        {
            Injector.GetInstance<CmdSoundStop>().Init(AudioTypes.Music).execute();
        }

        public void StopSound()
        {
            Injector.GetInstance<CmdSoundStop>().Init(AudioTypes.Sound).execute();
        }

        public void StopUiSound()
        {
            Injector.GetInstance<CmdSoundStop>().Init(AudioTypes.UiSound).execute();
        }

        public void MuteSound(bool mute)
        {
            // Mute and unmute go through commands that skip all work when the state already
            // matches.
            Injector.GetInstance<CmdMuteSound>().Init(mute).execute();
        }

        public void MuteMusic(bool mute)
        {
            Injector.GetInstance<CmdMuteMusic>().Init(mute).execute();
        }
    }
}

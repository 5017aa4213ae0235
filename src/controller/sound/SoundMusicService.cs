/*
 * Keeps one looping background track and steps it aside for other music. Activate configures the
 * track and applies the current music state. While music is on, the service either watches
 * SoundStart to pause music when another track begins, or watches SoundComplete to resume once
 * that track ends. Turning music off drops both subscriptions.
 */
using Brirerix.model.proxy.sound;
using System.Collections.Generic;
using System;
using Brirerix.sound;

namespace Brirerix.controller.sound
{
    public class SoundMusicService
    {
        [Mivotix.Di.Inject] public SoundProxy SoundProxy;
        [Mivotix.Di.Inject] public ISoundCmds SoundCmds;
        [Mivotix.Di.Inject] public SoundSignals SoundSignals;

        private string _currentTrack;

        public SoundMusicService()
        {
        }

        public void Activate()
        {
            // Loop and fade values are written onto the SoundData kept in SoundProxy, so every
            // later play of this key uses a 10-second fade-in and no fade-out.
            _currentTrack = "music1";

            // make music loop
            SoundData sound = SoundProxy.GetSound(_currentTrack);
            sound.Loop = true;
            sound.FadeInSeconds = 10;
            sound.FadeOutSeconds = 0;

            // Subscribing and then calling the handler directly applies the state already set by
            // CmdSoundActivate.
            SoundSignals.MusicMuteChanged.add(musicMuteChanged);

            musicMuteChanged();
        }

        private void musicMuteChanged()
        {
            if (SoundProxy.MusicOn)
            {
                List<SoundData> playing = SoundProxy.GetPlayed(AudioTypes.Music);

                // With no music playing, start the background track. With one entry, resume music.
                // With more than one, wait for a completion before resuming.
                if (playing.Count == 0)
                {
                    SoundSignals.SoundStart.add(soundStart);
                    SoundCmds.Play(_currentTrack);
                }
                else if (playing.Count == 1)
                {
                    SoundSignals.SoundStart.add(soundStart);
                    SoundCmds.ResumeMusic();
                }
                else
                {
                    SoundSignals.SoundComplete.add(soundComplete);
                }
            }
            else
            {
                SoundSignals.SoundStart.remove(soundStart);
                SoundSignals.SoundComplete.remove(soundComplete);
            }
        }

        private void soundComplete(SoundData sound)
        {
            if (sound.Types == AudioTypes.Music)
            {
                List<SoundData> playing = SoundProxy.GetPlayed(AudioTypes.Music);

                // Resume once no music is left, or once only the background track remains.
                if (playing.Count < 1 || (playing.Count == 1 && playing[0] == SoundProxy.GetSound(_currentTrack)))
                {
                    SoundSignals.SoundComplete.remove(soundComplete);
                    SoundSignals.SoundStart.add(soundStart);
                    SoundCmds.ResumeMusic();
                }
            }
        }

        private void soundStart(SoundData sound)
        {
            // This pause is issued before CmdSoundPlay calls SoundsManager.Play for the new track,
            // because SoundStart is dispatched first.
            if (sound.Types == AudioTypes.Music && sound != SoundProxy.GetSound(_currentTrack))
            {
                SoundSignals.SoundStart.remove(soundStart);
                SoundSignals.SoundComplete.add(soundComplete);
                SoundCmds.PauseMusic();
            }
        }
    }
}

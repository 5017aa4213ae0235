/*
 * Loads a sound clip asynchronously and plays it once loaded. Init attaches the SoundData to a
 * pooled or new LoadTask, and execute starts the asset load with that task's callbacks. On success
 * or failure the task calls onLoaded, which recycles it, skips muted types, dispatches SoundStart,
 * plays the clip and records its play id. soundComplete maps that id back to its SoundData and
 * dispatches SoundComplete.
 */
using Brirerix.assets;
using Brirerix.model.proxy.sound;
using Brirerix.sound;
using UnityEngine;
using System.Collections.Generic;
using Glib.utils.commands;
using System;

namespace Brirerix.controller.sound
{
    public class CmdSoundPlay : Command
    {
        [Mivotix.Di.Inject] public IAssetsLoader AssetsManager;
        [Mivotix.Di.Inject] public SoundSignals SoundSignals;
        [Mivotix.Di.Inject] public SoundProxy SoundProxy;

        /// <summary>
        /// Holds finished tasks waiting for reuse. A task is absent while its load is pending, so
        /// overlapping loads never share one: two plays started before either finishes create two
        /// tasks, and the pool holds both afterwards.
        /// </summary>
        private List<LoadTask> _tasks = new List<LoadTask>();
        private LoadTask _currentTask;
        /// <summary>
        /// Set once the completion handler has been handed to SoundsManager, so that assignment
        /// happens only on the first clip this instance plays.
        /// </summary>
        private bool _isListen;

        public CmdSoundPlay()
        {
        }

        public override void execute()
        {
            base.execute();

            // A null task means Init received null SoundData, so nothing is loaded.
            if (_currentTask == null)
            {
                return;
            }

            AssetsManager.LoadAsset<AudioClip>(_currentTask.SoundData.AssetBundleName, _currentTask.SoundData.AssetId, _currentTask.Complete, _currentTask.OnErrored);
        }

        public ICommand Init(SoundData aSoundData)
        {
            _currentTask = null;

            if (aSoundData == null)
            {
                return this;
            }

            // Reuse a finished task when one is available; a new task is wired to onLoaded once
            // and keeps that handler through later reuse.
            if (_tasks.Count > 0)
            {
                _currentTask = _tasks[0];
                _tasks.RemoveAt(0);
            }
            else
            {
                _currentTask = new LoadTask();
                _currentTask.OnHandled = onLoaded;
            }
            _currentTask.SoundData = aSoundData;
            return this;
        }

        private void onLoaded(LoadTask task)
        {
            // The task goes back to the pool first, so each early return below still recycles it.
            _tasks.Add(task);

            var clip = AssetsManager.GetAsset<AudioClip>(task.SoundData.AssetBundleName, task.SoundData.AssetId);
            // Without a clip, nothing is played or signalled.
            if (clip == null)
            {
                return;
            }

            // Music obeys MusicOn; every other type, UI sounds included, obeys SoundOn.
            if (task.SoundData.Types == AudioTypes.Music && !SoundProxy.MusicOn)
            {
                return;
            }
            if (task.SoundData.Types != AudioTypes.Music && !SoundProxy.SoundOn)
            {
                return;
            }

            // SoundStart fires before playback begins, so listeners such as SoundMusicService act
            // before the new clip starts.
            SoundSignals.SoundStart.dispatch(task.SoundData);

            if (!_isListen)
            {
                _isListen = true;
                SoundsManager.SoundComplete = soundComplete;
            }

            AudioParams aParams;
            // Music gets the loop and fade settings; unknown types fall back to the plain sound
            // parameters.
            switch (task.SoundData.Types)
            {
                case AudioTypes.Music:
                    aParams = AudioParams.Music(clip, task.SoundData.Volume, task.SoundData.IgnoreDuplicate, task.SoundData.Loop, task.SoundData.FadeInSeconds, task.SoundData.FadeOutSeconds);
                    break;
                case AudioTypes.Sound:
                    aParams = AudioParams.SoundBase(clip, task.SoundData.Volume, task.SoundData.IgnoreDuplicate);
                    break;
                case AudioTypes.UiSound:
                    aParams = AudioParams.SoundUI(clip, task.SoundData.Volume, task.SoundData.IgnoreDuplicate);
                    break;
                default:
                    aParams = AudioParams.SoundBase(clip, task.SoundData.Volume, task.SoundData.IgnoreDuplicate);
                    break;
            }
            int aId = SoundsManager.Play(aParams);

            // The id returned by Play is the key soundComplete later uses to find this SoundData.
            SoundProxy.AddPlayed(aId, task.SoundData);
        }

        private void soundComplete(Audio audio)
        {
            // Only audio with a recorded SoundData is removed and signalled.
            SoundData sound = SoundProxy.GetPlayed(audio.AudioId);

            if (sound != null)
            {
                SoundProxy.RemovePlayed(audio.AudioId);
                SoundSignals.SoundComplete.dispatch(sound);
            }
        }

        /// <summary>
        /// A pooled holder for one pending load. Both loader callbacks route to the same OnHandled,
        /// so success and failure are handled alike.
        /// </summary>
        private class LoadTask
        {
            public SoundData SoundData;
            public Action<LoadTask> OnHandled;

            public void Complete()
            {
                if (OnHandled != null)
                {
                    OnHandled(this);
                }
            }

            public void OnErrored(string errorMessage)
            {
                if (OnHandled != null)
                {
                    OnHandled(this);
                }
            }
        }
    }
}

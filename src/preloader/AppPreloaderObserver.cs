/*
 * Tracks app loading as a weighted sum of per-task progress and relays preloader events through
 * one shared instance. PreloaderUpdater is a MonoBehaviour that dispatches its signal each Unity
 * frame. The observer keeps a list of task weights and a parallel list of task fractions.
 * AddWeight and IncCurrentTask extend these lists, SetTaskProgress writes the current task's
 * fraction, and Progress recomputes the sum only after a change. Reload and NeedUpdate call the
 * registered callbacks if they are set, and Reset restores the starting state.
 */
using System;
using System.Collections.Generic;
using Glib.commands;
using org.osflash.signals;
using UnityEngine;

namespace Brirerix.preloader
{
    public class PreloaderUpdater : MonoBehaviour
    {
        public Signal UpdateSgn = new Signal();
        private void Update()
        {
            UpdateSgn.dispatch();
        }
    }
    public class AppPreloaderObserver
    {
        public bool LoadingIsComplete;
        private float _progress = 0f;
        private int _currentTask;

        private bool _isChangedProgess = true;
        private List<float> _tasksWeight = new List<float>();
        /// <summary>
        /// Starts with one slot so that task 0 can receive progress before any IncCurrentTask call.
        /// </summary>
        private List<float> _taskProgress = new List<float>() {0f};
        public IApp App;
        /// <summary>
        /// DefaultPhase is declared above Instance, so it is already set when Instance's
        /// constructor runs the field initializer that copies it into ProccessKey.
        /// </summary>
        private static readonly ProgressPhaseKey DefaultPhase = new ProgressPhaseKey() {Key = "Loading"};
        /// <summary>
        /// This static initializer runs the constructor while Instance is still null, so it
        /// succeeds; any later construction throws.
        /// </summary>
        public static readonly AppPreloaderObserver Instance = new AppPreloaderObserver();

        public ProgressPhaseKey ProccessKey = DefaultPhase;

        public readonly Signal Update = new Signal();
        public float ProccessKeyTime;
        
        public Action ReloadClb;
        public Action NeedUpdateClb;

        public static void Reload()
        {
            if (Instance.ReloadClb != null)
            {
                Instance.ReloadClb();
            }
        }

        public static void NeedUpdate()
        {
            if(Instance.NeedUpdateClb == null)
                return;
            Instance.NeedUpdateClb();
        }

        public void Reset()
        {
            // Clearing every listener means any service subscribed to Update, such as a duration
            // timer, must subscribe again after a reset.
            Update.removeAll();
            ReloadClb = null;
            NeedUpdateClb = null;
            App = null;
            LoadingIsComplete = false;
            _isChangedProgess = true;
            _progress = 0f;
            ProccessKey = DefaultPhase;
            _taskProgress.Clear();
            // The zero slot is re-added so that SetTaskProgress on task 0 has an index to write
            // to.
            _taskProgress.Add(0f);
            _tasksWeight.Clear();
            _currentTask = 0;
        }

        public float Progress
        {
            get
            {
                if (_isChangedProgess)
                {
                    calculateProgress();
                    _isChangedProgess = false;
                }
                return _progress;
            }
        }

        public AppPreloaderObserver()
        {
            if(Instance != null)
                throw new Exception("AppPreloaderObserver should be single");
        }

        public void AddWeight(float weight)
        {
            _tasksWeight.Add(weight);
            _isChangedProgess = true;
        }

        public void AppReload()
        {
            if (ReloadClb == null)
            {
                return;
            }
            ReloadClb();
        }

        void calculateProgress()
        {
            _progress = 0f;
            for (int i=0; i< _taskProgress.Count; i++)
            {
                // A task with no weight counts as 0. Example: weights [0.3, 0.7] and fractions [1,
                // 0.5] give 0.3 + 0.35 = 0.65.
                var weight = i < _tasksWeight.Count ? _tasksWeight[i] : 0f;
                _progress += _taskProgress[i] * weight;

            }
            _isChangedProgess = false;
        }

        public void IncCurrentTask()
        {
            _isChangedProgess = true;
            _currentTask ++;
            _taskProgress.Add(0f);
            // A task with no weight added in advance gets weight 1, which keeps the two lists the
            // same length.
            if (_tasksWeight.Count <= _currentTask)
            {
                _tasksWeight.Add(1f);
            }
        }

        public void SetTaskProgress(float currentProgress, float totalProgress)
        {
            _isChangedProgess = true;
            // Ratios are clamped at the top: a total of 0 or less gives 0, a current value above
            // the total gives 1, and 3 of 4 gives 0.75.
            if (totalProgress <= 0f)
            {
                _taskProgress[_currentTask] = 0f;
            }
            else if (currentProgress > totalProgress)
            {
                _taskProgress[_currentTask] = 1f;
            }
            else
            {
                _taskProgress[_currentTask] = currentProgress / totalProgress;
            }
        }
    }
}

/*
 * Combines per-task fractions into one weighted progress value. Progress is the sum of each task's
 * fraction times its weight, and it is recomputed only after a change.
 */
using System.Collections.Generic;

namespace Brirerix.app.cmds
{
	public class TaskWeightControl
	{
		private readonly List<float> _tasksWeight = new List<float>();
		/// <summary>
		/// Holds one fraction per task reached so far, starting with one slot for task 0.
		/// </summary>
		private readonly List<float> _taskProgress = new List<float>() {0f};

		private bool _isChangedProgess = true;
		private int _currentTask;
		private float _progress;


		public TaskWeightControl()
		{
		}

		public void AddWeight(float weight)
		{
			_tasksWeight.Add(weight);
			_isChangedProgess = true;
		}

		public void Reset()
		{
			_isChangedProgess = true;
			_progress = 0;
			_taskProgress.Clear();
			_taskProgress.Add(0f);

			_tasksWeight.Clear();
			_currentTask = 0;
		}

		/// <summary>
		/// Stores a 0..1 fraction. A non-positive total gives 0. If current exceeds total, the
		/// stored value is 1.
		/// </summary>
		public void SetTaskProgress(float currentProgress, float totalProgress)
		{
			_isChangedProgess = true;

			if (totalProgress <= 0)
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

		private void calculateProgress()
		{
			_progress = 0f;

			// Slots beyond the known weights count as 0. For example, weights 0.1 and 0.9 with
			// fractions 1 and 0.5 give 0.1 + 0.45 = 0.55.
			int len = _taskProgress.Count;

			for (int index = 0; index < len; index++)
			{
				var weight = index < _tasksWeight.Count ? _tasksWeight[index] : 0f;

				_progress += _taskProgress[index] * weight;
			}

			_isChangedProgess = false;
		}

		public void IncCurrentTask()
		{
			_isChangedProgess = true;

			_currentTask++;
			_taskProgress.Add(0f);

			// A task without a declared weight is given weight 1.
			if (_tasksWeight.Count <= _currentTask)
			{
				_tasksWeight.Add(1f);
			}
		}
	}
}

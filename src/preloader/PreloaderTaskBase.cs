/*
 * Contract for a preloader step that is marked obsolete: Start begins the work, IsDone is polled,
 * then ErrorMessage and Complete are used.
 */
using System;
using Glib.commands;
using UnityEngine;

namespace Brirerix.preloader
{
	[Obsolete( "Use CmdInitApp->ProgressCommand instead" )]
	internal abstract class PreloaderTaskBase
	{
		public abstract void Start( MonoBehaviour coroutineContainer );
		public abstract bool IsDone();
		public abstract string ErrorMessage();
		public abstract void Complete();
		public abstract ProgressPhaseKey PhaseKey();

		/// <summary>
		/// Default error code 4 for steps that do not override it.
		/// </summary>
		public virtual int CodeError()
		{
			return 4;
		}
	}
}

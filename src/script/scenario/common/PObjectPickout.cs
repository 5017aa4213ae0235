/*
 * Highlights a scene object, waits for a supplied process to finish, then completes. When
 * makeInteractive is set, objects with the target's Info.Id stay interactive and move mode is
 * turned off, both keyed by this process's Id. Destroy hides the pickout. It undoes those two
 * changes only under the same flag.
 */
using System.Collections;
using Brirerix.controller.pickout;
using Brirerix.gameModes.cmds;
using Brirerix.inputs;
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;
using Brirerix.script.proccess.ui;
using Brirerix.script.v2;
using Mivotix.Di;

namespace Brirerix.script.scenario.common
{
	public class PObjectPickout : AsyncProccess
	{
		[Inject]
		public ProccessBuilder b;

		[Inject]
		public PickoutCmds PickoutCmds;

		[Inject]
		public IGameWorldInteractive GameWorldInteractive;

		[Inject]
		public GameModeCmds GameModeCmds;

		[Inject]
		public IInjector injector;

		private BrirerixObjectMediator _pickoutObject;
		private AsyncProccess _process;
		private bool _makeInteractive;

		public PObjectPickout(BrirerixObjectMediator pickoutObject, AsyncProccess process, bool makeInteractive = true)
		{
			_process = process;
			_makeInteractive = makeInteractive;
			_pickoutObject = pickoutObject;
		}

		public override IEnumerator Execute()
		{
			if (_makeInteractive)
			{
				// The filter matches by Info.Id, so every object that shares the target's info id
				// passes, not only this instance.
				GameWorldInteractive.AddAlwaysInteractiveObjectsFilter(Id, s => s.Info.Id == _pickoutObject.ObjectModel.Info.Id);
				GameModeCmds.SetMoveModeEnabled(false, Id);
			}
			PickoutCmds.ShowPickout(new PickoutData
			{
				Target = BrirerixObjectBoundsTarget.Build(_pickoutObject, injector)
			});
			// The wrapped process decides when the pickout ends.
			yield return b.Build(_process);
			Complete("complete");
		}

		protected override void destroy()
		{
			if (PickoutCmds != null)
			{
				PickoutCmds.HidePickout();
			}
			if (_makeInteractive)
			{
				if (GameWorldInteractive != null)
				{
					GameWorldInteractive.RemoveAlwaysInteractiveObjectsFilter(Id);
				}
				if (GameModeCmds != null)
				{
					GameModeCmds.SetMoveModeEnabled(true,Id);
				}
			}
			
			base.destroy();
		}
	}
}

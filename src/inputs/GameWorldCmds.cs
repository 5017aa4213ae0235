using Brirerix.inputs.cmds;
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.inputs
{
	// Token: 0x0200163E RID: 5694
	public class GameWorldCmds
	{
		// Token: 0x0400B71F RID: 46879
		[Inject]
		public IInjector Injector;

		// Token: 0x06009AE8 RID: 39656 RVA: 0x0017F3A2 File Offset: 0x0017D5A2
		public void FocusOnGameObject(BrirerixObjectModel objectModel, bool useTween, bool smartFocus = false)
		{
			// Each call takes a new command from the injector so its injected fields are filled
			// before Init and execute.
			this.Injector.GetInstance<CmdFocusOnGameObject>().Init(objectModel, useTween, smartFocus).execute();
		}

		// Token: 0x06009AE9 RID: 39657 RVA: 0x0017F3B8 File Offset: 0x0017D5B8
		public void MoveWorldPositionWithTween(Vector3 targetPosition, float animationTime)
		{
			this.Injector.GetInstance<CmdMoveWorldPosition>().Init(targetPosition, animationTime).execute();
		}

		// Token: 0x06009AEA RID: 39658 RVA: 0x0017F3CE File Offset: 0x0017D5CE
		public void StartWorldInertialMove(Vector3 velocity)
		{
			this.Injector.GetInstance<ICmdStartWorldInertialMove>().Init(velocity).execute();
		}

		// Token: 0x06009AEB RID: 39659 RVA: 0x0017F3E5 File Offset: 0x0017D5E5
		public void StartCameraFollowObject(BrirerixObjectMediatorBase mediator, float tweenDuration = 0.5f)
		{
			// Followed objects are approached over 0.5 seconds unless told otherwise, after which
			// the camera stays locked on.
			this.Injector.GetInstance<CmdStartCameraFollowObject>().Init(mediator, tweenDuration).execute();
		}

		// Token: 0x06009AEC RID: 39660 RVA: 0x0017F3FD File Offset: 0x0017D5FD
		public void StopCameraFollowObject(BrirerixObjectMediatorBase mediator)
		{
			this.Injector.GetInstance<CmdStopCameraFollowObject>().Init(mediator).execute();
		}

		// Token: 0x06009AED RID: 39661 RVA: 0x0017F414 File Offset: 0x0017D614
		public void SetZoomWithTween(float zoomValue)
		{
			this.Injector.GetInstance<CmdSetZoomWithTween>().Init(zoomValue).execute();
		}

		// Token: 0x06009AEE RID: 39662 RVA: 0x0017F42B File Offset: 0x0017D62B
		public void RestoreUserZoomWithTween()
		{
			this.Injector.GetInstance<CmdRestoreUserZoomWithTween>().execute();
		}
	}
}

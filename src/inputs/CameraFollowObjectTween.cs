using System;
using Brirerix.objects.brirerixObject.view;
using Brirerix.utils;
using UnityEngine;

namespace Brirerix.inputs
{
	// Token: 0x0200163D RID: 5693
	public class CameraFollowObjectTween : IGameWorldTween
	{
		// Token: 0x0400B700 RID: 46848
		private readonly IGameWorldInteractive _gameWorldInteractive;

		// Token: 0x0400B701 RID: 46849
		private readonly IGlobalTimer _globalTimer;

		// Token: 0x0400B702 RID: 46850
		private readonly BrirerixObjectMediatorBase _targetMediator;

		// Token: 0x0400B703 RID: 46851
		private readonly float _tweenDuration;

		// Token: 0x0400B704 RID: 46852
		private bool _isTweening;

		// Token: 0x0400B705 RID: 46853
		private float _timeCounter;

		// Token: 0x0400B706 RID: 46854
		private float _tweenAlpha;

		// Token: 0x0400B707 RID: 46855
		private Vector3 _tweenStartPos;

		// Token: 0x06009AE2 RID: 39650 RVA: 0x0017F202 File Offset: 0x0017D402
		public CameraFollowObjectTween(IGameWorldInteractive gameWorldInteractive, IGlobalTimer globalTimer, BrirerixObjectMediatorBase targetMediator, float tweenDuration)
		{
			this._gameWorldInteractive = gameWorldInteractive;
			this._globalTimer = globalTimer;
			this._targetMediator = targetMediator;
			this._tweenDuration = tweenDuration;
		}

		// Token: 0x17002929 RID: 10537
		// (get) Token: 0x06009AE3 RID: 39651 RVA: 0x0017F227 File Offset: 0x0017D427
		public BrirerixObjectMediatorBase TargetMediator
		{
			get
			{
				return this._targetMediator;
			}
		}

		// Token: 0x06009AE4 RID: 39652 RVA: 0x0017F22F File Offset: 0x0017D42F
		public void Start()
		{
			this._timeCounter = 0f;
			this._tweenAlpha = 0f;
			// The start is captured once; the glide blends from here toward a target that is
			// recomputed every frame as the object moves.
			this._tweenStartPos = this._gameWorldInteractive.GetWorldPosition();
			this._isTweening = true;
			this._globalTimer.onFrame.add(new Action(this.OnEnterFrame));
		}

		// Token: 0x06009AE5 RID: 39653 RVA: 0x0017F26C File Offset: 0x0017D46C
		private void OnEnterFrame()
		{
			if (this._isTweening)
			{
				this._timeCounter += Time.deltaTime;
				// Alpha rises linearly with elapsed time; with a duration of 0.5 and 0.1 seconds
				// elapsed it is 0.2.
				this._tweenAlpha = this._timeCounter / this._tweenDuration;
				if (this._tweenAlpha >= 1f)
				{
					// When the glide ends, this frame falls through and snaps to the target; every
					// later frame keeps following it exactly.
					this._isTweening = false;
				}
				else
				{
					Vector3 worldTargetPosition = this.GetWorldTargetPosition();
					Vector3 vector = worldTargetPosition - this._tweenStartPos;
					this._gameWorldInteractive.SetWorldPosition(this._tweenStartPos + vector * this._tweenAlpha);
					return;
				}
			}
			// Reached after the glide has ended and on its final frame, so the camera stays locked
			// to the object until Kill.
			this._gameWorldInteractive.SetWorldPosition(this.GetWorldTargetPosition());
		}

		// Token: 0x06009AE6 RID: 39654 RVA: 0x0017F314 File Offset: 0x0017D514
		private Vector3 GetWorldTargetPosition()
		{
			Vector3 worldCenterPoint = this._gameWorldInteractive.GetWorldCenterPoint();
			Vector3 position = this._targetMediator.Position;
			// The height is dropped so only the ground-plane offset moves the world.
			position.y = 0f;
			// The world is shifted by the gap between the screen centre and the object, which
			// brings the object to the centre.
			Vector3 a = worldCenterPoint - position;
			return this._gameWorldInteractive.GetWorldPosition() + a;
		}

		// Token: 0x06009AE7 RID: 39655 RVA: 0x0017F366 File Offset: 0x0017D566
		public void Kill()
		{
			this._globalTimer.onFrame.remove(new Action(this.OnEnterFrame));
		}
	}
}

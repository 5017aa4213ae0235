using System.Collections.Generic;
using Brirerix.Glib.utils;
using Brirerix.objects.brirerixObject.view;
using Brirerix.ov;
using Glib.utils;
using UnityEngine;

namespace Brirerix.animations.view
{
	/// <summary>
	/// The animated view inside a part prefab of a map object. BrirerixObjectComponent sets it up
	/// (settings first, then Init and Setup) and plays its animations.
	/// </summary>
	public interface IAnimationComponent : IAnimationPlayer
	{
		AnimationUpdateBehavior UpdateBehavior { get; set; }
		ICoroutineContainer CoroutineContainer { get; set; }
		bool AnimationCacheEnabled { get; set; }
		int SortingOrder { get; set; }
		int OutlineSortingOrder { get; set; }
		OutlineEffect OutlineEffect { get; set; }
		ObjectViewOffset ObjectViewOffset { get; set; }
		float ScaleFactor { get; set; }
		float XYFactor { get; set; }

		void SetMediator(BrirerixObjectMediatorBase mediator);
		BrirerixObjectMediatorBase GetMediator();
		void Init();
		void Setup();
		List<string> GetAnimationsList(List<string> result = null);
		Bounds GetBounds();
		void RemoveAnimationCompleteHandler(bool invokeAnimationCompleteHandler);
		void RemoveAnimationCompleteHandler(BrirerixObjectComponent.AnimationCompleteDelegate animationCompleteDelegate);
		void UpdateFrame();
		void LateUpdateFrame();
	}
}

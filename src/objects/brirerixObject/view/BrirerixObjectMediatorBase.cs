/*
 * Builds and drives the on-screen view of one iso object. Init has the injected factory create
 * either one view component or one per non-virtual element of a complex view info, gives them
 * IsoObject bounds for sorting and adds the result to the scene. Position, Z, flip and visibility
 * are held in fields and pushed to the components whenever they change. Animation requests made
 * before every non-inserted component has loaded are parked in AnimInfo and replayed once loading
 * finishes; if nothing was parked, DefaultAnimation starts instead. A small companion class raises
 * and lowers Z with DOTween tweens.
 */
using Brirerix.iso;
using Brirerix.animations.view;
using Brirerix.locations;
using Mivotix.Di;
using Brirerix.ov.info;
using System;
using System.Collections.Generic;
using System.Linq;
using Brirerix.utils;
using UnityEngine;
using DG.Tweening;



namespace Brirerix.objects.brirerixObject.view
{
	public class BrirerixObjectMediatorBase
	{
		/// <summary>
		/// Used by CreateViewComponents and CreateNestedComponent, so it must be set before Init
		/// runs.
		/// </summary>
		[Inject]
		public IBrirerixObjectViewFactory BrirerixObjectViewFactory;
		public BrirerixObjectMediatorBase()
		{
		}

		public Transform Contaiter { get; private set; }
		public IObjectViewInfo ViewInfo { get; private set; }
		public List<ViewObjectComponent> ViewComponents { get; private set; }
		public IsoObject IsoObject { get; private set; }
		public bool IsDestroyed { get; private set; }
		public string DefaultAnimation { get; set; } = "static";
		virtual public bool AnimationCacheEnabled { get { return false; } }
		IsoBase _isoScene;
		float _z;
		Vector3 _position = Vector3.zero;
		bool _visible = true;
		bool _isFlipped;
		bool _isLoaded;
		/// <summary>
		/// Nullable slot for the request made while components were still loading;
		/// updateAfterLoaded takes it and clears it.
		/// </summary>
		AnimInfo? AnimInfo;
		OutlineEffect _outlineEffect;
		/// <summary>
		/// Order matters: components must exist before position and visibility are pushed to them,
		/// and the two subclass hooks run only after that. A second Init call throws in
		/// CreateViewComponents.
		/// </summary>
		public void Init(Transform aContainer, IObjectViewInfo viewInfo, IsoBase isoScene)
		{
			Contaiter = aContainer;
			ViewInfo = viewInfo;
			_isoScene = isoScene;
			CreateViewComponents();
			UpdateComponentsPosition();
			UpdateVisible();
			InitComplete();
			UpdateAnimState();
		}

		override public string ToString() { return ViewInfo != null ? ViewInfo.Id : "unknown"; }

		/// <summary>
		/// Returns the first component marked as a popup target, otherwise the first component, or
		/// null when there are none.
		/// </summary>
		public ViewObjectComponent GetPopupTargetComponent()
		{
			if (ViewComponents == null)
			{
				throw new System.Exception("mediator is not initialized");
			}
			foreach (var viewComp in ViewComponents)
			{
				if (viewComp.ObjectViewInfo.IsPopupTarget)
				{
					return viewComp;
				}
			}
			return ViewComponents.Count>0?ViewComponents[0]:null;
		}
		
		protected ViewObjectComponent GetComponent(string name)
		{
			if (name == null)
			{
				throw new ArgumentException();
			}

			if (ViewComponents == null)
			{
				throw new Exception("mediator is not initialized");
			}

			foreach (var viewComp in ViewComponents)
			{
				if (name.Equals(viewComp.ObjectViewInfo.InstanceName))
				{
					return viewComp;
				}
			}

			return null;
		}
		virtual protected void InitComplete()
		{

		}
		/// <summary>
		/// Detaches itself before calling UpdateAnimState, so each transition's completion runs
		/// once and the subclass can then choose the next animation.
		/// </summary>
		void animationStopDelegate()
		{
			RemoveAnimationStopHandler(animationStopDelegate);
			UpdateAnimState();
		}

		/// <summary>
		/// When the animation is missing and strong is false, the completion runs straight away, so
		/// UpdateAnimState is still reached.
		/// </summary>
		public void PlayTransition(string animKey,bool strong=false)
		{
			if(IsAnimationPresent(animKey)||strong)
				PlayAnimation(animKey, animationStopDelegate);
			else
				animationStopDelegate();
		}

		virtual protected void UpdateAnimState()
		{
		}
		
		public OutlineEffect OutlineEffect 
		{
			get { return _outlineEffect; }
			// Kept in the field, and copied onto each component once components exist.
			set
			{
				_outlineEffect = value;
				if (ViewComponents == null) return;
				foreach (var viewComp in ViewComponents)
				{
					viewComp.ViewComponent.OutlineEffect = value;
				}
			}
		}

		void UpdateVisible()
		{
			if(ViewComponents==null||ViewComponents.Count<=0) return;
			
			foreach (var viewComponent in ViewComponents)
			{
				viewComponent.ViewComponent.SetVisible(_visible);
			}
		}
		public bool IsFlipped
		{
			get { return _isFlipped; }
			set
			{
				if (_isFlipped == value) return;
				_isFlipped = value;
				if (ViewComponents == null) return;
				for (int i = 0, len = ViewComponents.Count; i < len; i++)
				{
					var viewComponent = ViewComponents[i];
					if(viewComponent.ViewGameObject==null) continue;
					viewComponent.ViewComponent.IsFlipped = _isFlipped;
					UpdateViewObjectComponentFlipTransform(viewComponent);
				}
			}
		}
		void UpdateViewObjectComponentFlipTransform(ViewObjectComponent viewObjectComponent)
		{
			// Flipped components turn 180 degrees around Y and negate their X tilt: with Angle 30
			// the result is (-30, -180, 0), and unflipped it is (30, 0, 0).
			viewObjectComponent.ViewGameObject.transform.localEulerAngles = new Vector3(_isFlipped? -viewObjectComponent.ObjectViewInfo.Angle : viewObjectComponent.ObjectViewInfo.Angle, _isFlipped? -180: 0, 0);
		}
		public Vector3 Position
		{
			get { return _position; }
			set
			{
				_position = value;
				UpdateComponentsPosition();
				// The bounds come from the cell under the new position, with the casts truncating
				// (a cell of 2.7 becomes 2), and use ViewInfo's flip-dependent width and height.
				if (IsoObject == null) return;
				Vector2 cellPosition = CellPosition;
				IsoObject.SetBounds((int)cellPosition.x, (int)cellPosition.y, ViewInfo.GetWidth(IsFlipped), ViewInfo.GetHeight(IsFlipped));
			}
		}
		public float Z
		{
			get { return _z; }
			set
			{
				_z = value;
				UpdateComponentsPosition();
			}
		}

		/// <summary>
		/// Tweens through the Z setter, so every step moves the components; SetOptions(false)
		/// leaves the values unsnapped.
		/// </summary>
		public Tweener CreateTweenZ(float endValue, float duration, Ease ease = Ease.Linear)
		{
			return DOTween.To(()=>Z, x=>Z=x, endValue, duration).SetEase(ease).SetOptions(false).SetTarget(this);
		}
		
		/// <summary>
		/// Setting the cell goes through Position, so the IsoObject bounds are updated as well.
		/// </summary>
		public Vector2 CellPosition
		{
			get { return GameGrid.MapCoorsToIsoCell(_position); }
			set { Position = GameGrid.IsoCellToMapCoors(value); }
		}

		public bool Visible
		{
			get { return _visible; }
			set
			{
				if (_visible == value) return;
				_visible = value;
				UpdateVisible();
			}
		}
	
		/// <summary>
		/// Each component sits at the object position plus its cell offset mapped into map space.
		/// Its Y is the shared Z minus 0.01 per unit of the component's own Z, so _z 1 and a
		/// component Z of 5 give 0.95. The flip rotation is applied again afterwards.
		/// </summary>
		protected void UpdateComponentsPosition()
		{
			if (ViewComponents == null) return;
			for (int i = 0, len = ViewComponents.Count; i < len; i++)
			{
				var vo = ViewComponents[i];
				if(vo.ViewGameObject==null) continue;
				Vector3 offset = GameGrid.IsoCellToMapCoors(vo.CellOffsetX, vo.CellOffsetY);
				Vector3 position = _position + offset;
				vo.ViewGameObject.transform.localPosition = new Vector3(position.x, _z - vo.ObjectViewInfo.Z * 0.01f,
					position.z);
				UpdateViewObjectComponentFlipTransform(vo);
			}
		}

		/// <summary>
		/// Repeated calls do nothing. The method detaches the transition handler, destroys and
		/// drops the IsoObject, and then destroys each component's GameObject.
		/// </summary>
		virtual public void Destroy()
		{
			if (IsDestroyed) return;
			IsDestroyed = true;

			RemoveAnimationStopHandler(animationStopDelegate);
			if (IsoObject != null)
			{
				IsoObject.Destroy();
			}

			IsoObject = null;
			DestroyViewComponents();
		}

		/// <summary>
		/// Inserted components are skipped here, as they are in the other animation queries and in
		/// the load check.
		/// </summary>
		public List<string> AnimationList()
		{
			var animations = new List<string>();
			foreach (var viewComponent in ViewComponents)
			{
				if (viewComponent.Insterted) continue;
				var ar = viewComponent.ViewComponent.AnimationList();
				if (ar == null || ar.Count==0) continue;
				animations.AddRange(ar);
			}
			return animations;
		}

		public bool IsAnimationPresent(string animationName)
		{
			foreach (var viewComponent in ViewComponents)
			{
				if (viewComponent.Insterted) continue;
				if (viewComponent.ViewComponent.IsAnimationPresent(animationName))
					return true;
			}
			return false;
		}
		
		public void PlayAnimation(string animation,BrirerixObjectComponent.AnimationCompleteDelegate d=null)
		{
			PlayAnimation(new AnimInfo() { aName = animation, PlayAnim = true, animationCompleteDelegate = d});
		}

		/// <summary>
		/// Until loading completes only the latest request is kept, and it overwrites any earlier
		/// parked one.
		/// </summary>
		public void PlayAnimation(AnimInfo animInfo)
		{
			if (_isLoaded)
			{
				playAnimation( animInfo );
			}
			else
			{
				AnimInfo = animInfo;
			}
		}

		/// <summary>
		/// Plays on every non-inserted component that has the animation. If none has it, the
		/// completion delegate runs at once so callers waiting on it still continue.
		/// </summary>
		virtual protected void playAnimation(AnimInfo animInfo)
		{
			bool isAnyPlayed = false;
			foreach (var viewComponent in ViewComponents)
			{
				if (viewComponent.Insterted || !viewComponent.ViewComponent.IsAnimationPresent(animInfo.aName) ) continue;
				viewComponent.ViewComponent.PlayAnimation(animInfo);
				isAnyPlayed = true;
			}

			if (!isAnyPlayed)
			{
				animInfo.animationCompleteDelegate?.Invoke();
			}
		}

		/// <summary>
		/// Rebuilding the parked AnimInfo without its delegate keeps the pending animation but
		/// drops its completion callback.
		/// </summary>
		public void RemoveAnimationStopHandler(bool invokeAnimationCompleteHandler)
		{
			if (AnimInfo != null)
			{
				var aInfo = AnimInfo.Value;
				AnimInfo = new AnimInfo() { aName = aInfo.aName, PlayAnim = aInfo.PlayAnim};
			}
			foreach (var viewComponent in ViewComponents)
			{
				if (!viewComponent.Insterted)
				{
					viewComponent.ViewComponent.RemoveAnimationCompleteHandler(invokeAnimationCompleteHandler);
				}
			}
		}

		public void RemoveAnimationStopHandler(BrirerixObjectComponent.AnimationCompleteDelegate animationCompleteDelegate)
		{
			// The parked callback is stripped only when it equals the given delegate, but the
			// components are asked to remove that delegate in every case.
			if (AnimInfo?.animationCompleteDelegate!=null)
			{
				if (AnimInfo.Value.animationCompleteDelegate.Equals(animationCompleteDelegate))
				{
					var aInfo = AnimInfo.Value;
					AnimInfo = new AnimInfo()
						{aName = aInfo.aName, PlayAnim = aInfo.PlayAnim};
				}
			}

			foreach (var viewComponent in ViewComponents)
			{
				if (!viewComponent.Insterted)
				{
					viewComponent.ViewComponent.RemoveAnimationCompleteHandler(animationCompleteDelegate);
				}
			}
		}

		private void CreateViewComponents()
		{
			if (ViewInfo == null)
			{
				throw new Exception($"ViewInfo==null {getObjectLogName()}");
			}
			
			if (ViewComponents != null)
			{
				throw new Exception("Second apply!");
			}

			ViewComponents = new List<ViewObjectComponent>();
			// The root bounds come from the current position. For a complex info, each non-virtual
			// element becomes a nested IsoObject at its element's cell offset, ordered by a simple
			// sorter.
			Vector2 cellPosition = CellPosition;
			IsoObject = new IsoObject();
			IsoObject.SetBounds((int)cellPosition.x, (int)cellPosition.y, ViewInfo.GetWidth(IsFlipped), ViewInfo.GetHeight(IsFlipped));
			if (ViewInfo.IsComplex)
			{
				var sorter = new IsoSorterSimple();
				IsoObject.Sorter = sorter;

				foreach (var viewInfo in ViewInfo.Elements)
				{
					if (viewInfo.IsVirtual) continue;
					var viewObjectComponentCell = CreateNestedComponent(viewInfo, viewInfo.Position.X, viewInfo.Position.Y);
				}
				
				IsoObject.Sort();
				
				// With more than one sorted element, the first in sorted order owns a new
				// IntObject and every other element holds a reference to that same instance, so
				// they all read one value.
				if (sorter.Objects.Count > 1)
				{
					var lowerComponentSortingOrder = new IntObject(0);
					((BrirerixObjectComponent) sorter.Objects[0].IsoTarget).LowerComponentSortingOrder = lowerComponentSortingOrder;
					for (int i = 1; i < sorter.Objects.Count; i++)
					{
						((BrirerixObjectComponent) sorter.Objects[i].IsoTarget).LowerComponentSortingOrderRef = lowerComponentSortingOrder;
					}
				}
			}
			else
			{
				// For a plain info, the single component at offset 0,0 is itself the root
				// IsoObject's target.
				var viewObjectComponent = BrirerixObjectViewFactory.CreateViewObjectComponent(this, ViewInfo, 0, 0);
				IsoObject.IsoTarget = viewObjectComponent.ViewComponent;
				IsoObject.LayerZ = ViewInfo.ZLayer;
				ViewComponents.Add(viewObjectComponent);
			}

			_isLoaded = IsLoaded();
			if (_isLoaded)
			{
				updateAfterLoaded();
			}
			else
			{
				// onLoaded is attached once to each unloaded component, and every call re-checks
				// that all non-inserted components are loaded before going on.
				foreach (var viewComponent in ViewComponents)
				{
					if(!viewComponent.ViewComponent.IsLoaded)viewComponent.ViewComponent.OnLoaded.addOnce(onLoaded);
				}
			}

			// Added to the scene last, once components and bounds exist.
			_isoScene.AddChild(IsoObject);
		}
		
		void onLoaded() {
			if (!IsLoaded()) return;
			_isLoaded = true;
			updateAfterLoaded();
		}

		/// <summary>
		/// The parked request is cleared before replaying it, so PlayAnimation, now loaded, plays
		/// it directly instead of parking it again.
		/// </summary>
		void updateAfterLoaded()
		{
			if (AnimInfo != null)
			{
				var ai=AnimInfo.Value;
				AnimInfo = null;
				PlayAnimation(ai);
			}
			else
			{
				PlayAnimation(new AnimInfo() { aName = DefaultAnimation, PlayAnim = true});
			}
		}
		
		private bool IsLoaded()
		{
			foreach (var viewComponent in ViewComponents)
			{
				if (viewComponent.Insterted) continue;
				
				if(!viewComponent.ViewComponent.IsLoaded) 
					return false;				
			}
			return true;
		}
		virtual protected string getObjectLogName()
		{
			return "unknown";
		}
		/// <summary>
		/// Expects IsoObject and ViewComponents to exist already, as they do during
		/// CreateViewComponents. Each call adds one component and one child IsoObject with bounds
		/// at the given cell offset.
		/// </summary>
		protected ViewObjectComponent CreateNestedComponent(IObjectViewInfo viewInfo, int cellOffsetX = 0, int cellOffsetY = 0, bool isInserted = false)
		{
			var viewObjectComponent = BrirerixObjectViewFactory.CreateViewObjectComponent(this, viewInfo, cellOffsetX, cellOffsetY);
			viewObjectComponent.Insterted = isInserted;
			var isoObject = new IsoObject();
			isoObject.SetBounds(cellOffsetX, cellOffsetY, viewInfo.Width, viewInfo.Height);
			isoObject.IsoTarget = viewObjectComponent.ViewComponent;
			isoObject.LayerZ = viewInfo.ZLayer;
			
			IsoObject.AddChild(isoObject);
			ViewComponents.Add(viewObjectComponent);
			return viewObjectComponent;
		}

		void DestroyViewComponents()
		{
			foreach (var viewComponent in ViewComponents)
			{
				MonoBehaviour.Destroy(viewComponent.ViewGameObject);
			}
		}
	}

	/// <summary>
	/// Moves the mediator's Z between the value captured at construction and 0.25 above it, so an
	/// initial 1 rises to 1.25. A running tween is killed before each move, so only one tween
	/// drives Z at a time.
	/// </summary>
	public class BrirerixObjectMediatorTweenerZ
	{
		BrirerixObjectMediatorBase _mediator;
		float _initialZ;
		DG.Tweening.Tweener _tweenerZ;

		public BrirerixObjectMediatorTweenerZ(BrirerixObjectMediatorBase mediator)
		{
			_mediator = mediator;
			_initialZ = mediator.Z;
		}

		public void MoveUpImmediatly()
		{
			if (_tweenerZ != null)
			{
				_tweenerZ.Kill();
			}
			_tweenerZ = null;
			_mediator.Z = _initialZ + 0.25f;
		}

		public void MoveUp()
		{
			if (_tweenerZ != null)
			{
				_tweenerZ.Kill();
			}
			_tweenerZ = _mediator.CreateTweenZ(_initialZ + 0.25f, 0.3f, Ease.OutQuad);
			_tweenerZ.onComplete = OnTweenComplete;
		}

		/// <summary>
		/// Drops the reference when the tween finishes, so later moves see no running tween.
		/// </summary>
		void OnTweenComplete()
		{
			_tweenerZ = null;
		}

		public void MoveDown()
		{
			if (_tweenerZ != null)
			{
				_tweenerZ.Kill();
			}
			_tweenerZ = _mediator.CreateTweenZ(_initialZ, 0.3f, Ease.InQuad);
			_tweenerZ.onComplete = OnTweenComplete;
		}
	}
}

/*
 * Keeps a hint panel placed next to a target transform, re-placing it every frame from a coroutine
 * started in enable and stopped in disable. Each pass measures the target in the hint layer's
 * space, then tries up to eight placements in DirectionPriorities order. Every attempt sets the
 * panel pivot and local position and asks UiUtils whether the true-size content fits; the first
 * that fits wins and shows the matching arrow of an optional eight-arrow set. If none fits, the
 * panel is left at the top placement.
 */
using System.Collections;
using System.Collections.Generic;
using Brirerix.gui.comp;
using Brirerix.gui.comp.hint;
using Brirerix.gui.controls;
using Brirerix.gui.core;
using UnityEngine;
using UnityEngine.UI;
using Mivotix.Di;

namespace Brirerix.gui.behaviours {

public class UIBehaviorHintPosition : UIBehavior
{
	private Transform _target=null;
	private CompArrows8 _arrows8=null;
	private Bounds _cachedBounds = default(Bounds);
	private Coroutine _updatePositionCorotine;
	private RectTransform _rectTransform;
	/// <summary>
	/// Inner rect whose size is checked for fitting; the outer _rectTransform may be larger, and
	/// the difference feeds the edge correction in setAndValidatePosition.
	/// </summary>
	private RectTransform _trueSizeTransform;
	private CanvasScaler _canvasScaler;

	[Inject]
	public UIUtils UiUtils;
	
	[Inject]
	public UILayerManager LayerMng;
	
	[Inject]
	public AppContext AppContext;

	/// <summary>
	/// Starts as the shared static list itself, so editing it in place would change every instance
	/// still using the default; only its first eight entries are read.
	/// </summary>
	public List<DirectionPriority> DirectionPriorities = DefaultDirectionPriorities;

	public static readonly List<DirectionPriority> DefaultDirectionPriorities = new List<DirectionPriority> {
		DirectionPriority.TOP,
		DirectionPriority.TOPLEFT,
		DirectionPriority.TOPRIGHT,
		DirectionPriority.SIDE1,
		DirectionPriority.SIDE2,
		DirectionPriority.DOWN,
		DirectionPriority.DOWNLEFT,
		DirectionPriority.DOWNRIGHT,
	};

	public static readonly List<DirectionPriority> CraftingDirectionPriorities = new List<DirectionPriority> {
		DirectionPriority.TOPRIGHT,
		DirectionPriority.TOP,
		DirectionPriority.TOPLEFT,
		DirectionPriority.SIDE1,
		DirectionPriority.SIDE2,
		DirectionPriority.DOWN,		
		DirectionPriority.DOWNLEFT,
		DirectionPriority.DOWNRIGHT,
	};

    public Transform Target {
		get { return _target; }
		set
		{
			_target = value;
			// Outside the enabled, inited state the new target is only stored, and the per-frame
			// coroutine places it after enable.
			if (Mediator.State == UiMediatorState.Enabled && Mediator.IsInited)
			{
				caclulateHintPosition();
			}
		}
	}

	public void Configurate(RectTransform trueSizeTransform, IUIMediator mediator, CompArrows8 arrows = null){
		_trueSizeTransform = trueSizeTransform;
		_arrows8 = arrows;
		base.Configurate(mediator);
	}

	protected override void init()
	{
		base.init();
		_rectTransform = Mediator.gameObject.GetComponent<RectTransform>();
		_canvasScaler = AppContext.RootUI.GetComponent<CanvasScaler>();
	}

	protected override void enable(){
		base.enable();
		_updatePositionCorotine = AppContext.CoroutineContainer.StartCoroutine(updatePosition());
	}

	protected override void disable(){
		if (_updatePositionCorotine != null)
		{
			AppContext.CoroutineContainer.StopCoroutine(_updatePositionCorotine);
			_updatePositionCorotine = null;
		}
		base.disable();
	}

	private IEnumerator updatePosition()
	{
		while (true)
		{
			caclulateHintPosition();
			yield return null;
		}
	}

	private void caclulateHintPosition(){
		// Unity's object truth test, so a destroyed target is skipped as well as a null one.
		if (!_target)
		{
			return;
		}
		
		var bounds = RectTransformUtility.CalculateRelativeRectTransformBounds(LayerMng.GetLayerTransform("hint"),_target);
		_cachedBounds = new Bounds(bounds.center, bounds.size);
		var z = Mediator.gameObject.transform.position.z;
		// Rebuilds layout first so the rect sizes used by setAndValidatePosition reflect the
		// current content.
		LayoutRebuilder.ForceRebuildLayoutImmediate(_rectTransform);
		// If the true-size content does not fit the stage before any placement, all priority
		// checks are skipped and the top fallback is applied.
		if (UiUtils.StageContainsBounds(_trueSizeTransform))
		{
			if (checkDirection(0, z)) return;
			if (checkDirection(1, z)) return;
			if (checkDirection(2, z)) return;
			if (checkDirection(3, z)) return;
			if (checkDirection(4, z)) return;
			if (checkDirection(5, z)) return;
			if (checkDirection(6, z)) return;
			if (checkDirection(7, z)) return;
		}
		// Fallback placement, identical to top(), applied without checking its result.
		setAndValidatePosition(new Vector2(0.5f, 0), new Vector3(_cachedBounds.center.x, _cachedBounds.max.y, z), new Vector2(0, 30));
		if (_arrows8 != null) arrowsVisible(_arrows8.DownArrow);
	}

	private bool checkDirection(int index, float z)
	{
		// An index past the end of the list, or an unknown value, falls back to the top placement;
		// e.g. a three-entry list makes indices 3 to 7 each retry top.
		if ((DirectionPriorities.Count > index) && (index >= 0))
		{
			switch (DirectionPriorities[index])
			{
				case DirectionPriority.TOP:
					return top(z);

				case DirectionPriority.TOPLEFT:
					return topLeft(z);

				case DirectionPriority.TOPRIGHT:
					return topRight(z);

				case DirectionPriority.SIDE1:
					return side1(z);

				case DirectionPriority.SIDE2:
					return side2(z);

				case DirectionPriority.DOWN:
					return down(z);

				case DirectionPriority.DOWNLEFT:
					return downLeft(z);

				case DirectionPriority.DOWNRIGHT:
					return downRight(z);
				default:
					return top(z);
			}
		}
		else return top(z);
	}

	private bool top(float z)
	{
		// Pivot at bottom centre, anchored at the target's top centre and raised 30 units.
		if (setAndValidatePosition(new Vector2(0.5f, 0), new Vector3(_cachedBounds.center.x, _cachedBounds.max.y, z), new Vector2(0, 30)))
		{
			if (_arrows8 != null) arrowsVisible(_arrows8.DownArrow);
			return true;
		}
		return false;
	}

	private bool topLeft(float z)
	{
		if (setAndValidatePosition(new Vector2(1, 0), new Vector3(_cachedBounds.min.x, _cachedBounds.max.y, z), new Vector2(-15, 15)))
		{
			if (_arrows8 != null) arrowsVisible(_arrows8.DownRightArrow);
			return true;
		}
		return false;
	}

	private bool topRight(float z)
	{
		if (setAndValidatePosition(new Vector2(0, 0), new Vector3(_cachedBounds.max.x, _cachedBounds.max.y, z), new Vector2(15, 15)))
		{
			if (_arrows8 != null) arrowsVisible(_arrows8.DownLeftArrow);
			return true;
		}
		return false;
	}

	private bool side1(float z)
	{
		if (setAndValidatePosition(new Vector2(1, 0.5f), new Vector3(_cachedBounds.min.x, _cachedBounds.center.y, z), new Vector2(-30, 0)))
		{
			if (_arrows8 != null) arrowsVisible(_arrows8.RightArrow);
			return true;
		}
		return false;
	}

	private bool side2(float z)
	{
		if (setAndValidatePosition(new Vector2(0, 0.5f), new Vector3(_cachedBounds.max.x, _cachedBounds.center.y, z), new Vector2(30, 0)))
		{
			if (_arrows8 != null) arrowsVisible(_arrows8.LeftArrow);
			return true;
		}
		return false;
	}

	private bool down(float z)
	{
		if (setAndValidatePosition(new Vector2(1, 1), new Vector3(_cachedBounds.min.x, _cachedBounds.min.y, z), new Vector2(-15, -15)))
		{
			if (_arrows8 != null) arrowsVisible(_arrows8.UpRightArrow);
			return true;
		}
		return false;
	}

	private bool downLeft(float z)
	{
		if (setAndValidatePosition(new Vector2(0, 1), new Vector3(_cachedBounds.max.x, _cachedBounds.min.y, z), new Vector2(15, -15)))
		{
			if (_arrows8 != null) arrowsVisible(_arrows8.UpLeftArrow);
			return true;
		}
		return false;
	}

	private bool downRight(float z)
	{
		if (setAndValidatePosition(new Vector2(0.5f, 1), new Vector3(_cachedBounds.center.x, _cachedBounds.min.y, z), new Vector2(0, -15)))
		{
			if (_arrows8 != null) arrowsVisible(_arrows8.UpArrow);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Activates exactly the given arrow and deactivates the other seven.
	/// </summary>
	private void arrowsVisible(GameObject visibleArrow)
	{
		_arrows8.DownArrow.SetActive(_arrows8.DownArrow == visibleArrow);
		_arrows8.DownLeftArrow.SetActive(_arrows8.DownLeftArrow == visibleArrow);
		_arrows8.LeftArrow.SetActive(_arrows8.LeftArrow == visibleArrow);
		_arrows8.UpLeftArrow.SetActive(_arrows8.UpLeftArrow == visibleArrow);
		_arrows8.UpArrow.SetActive(_arrows8.UpArrow == visibleArrow);
		_arrows8.UpRightArrow.SetActive(_arrows8.UpRightArrow == visibleArrow);
		_arrows8.RightArrow.SetActive(_arrows8.RightArrow == visibleArrow);
		_arrows8.DownRightArrow.SetActive(_arrows8.DownRightArrow == visibleArrow);
	}

	private bool setAndValidatePosition(Vector2 pivot, Vector3 pos, Vector3 shift)
	{
		// wd and hd are how much the outer rect exceeds the true-size content. On a pivot edge,
		// half of that is subtracted or added so the content, not the padding, sits against the
		// anchor. E.g. widths 300 and 260 give wd 40: pivot.x 0 moves pos.x left by 20, pivot.x 1
		// moves it right by 20, and pivot.x 0.5 leaves it.
		var wd = _rectTransform.rect.width - _trueSizeTransform.rect.width;
		var hd = _rectTransform.rect.height - _trueSizeTransform.rect.height;
		if (pivot.x < float.Epsilon) pos.x -= wd / 2;
		if (pivot.y < float.Epsilon) pos.y -= hd / 2;
		if (pivot.x + float.Epsilon >= 1) pos.x += wd / 2;
		if (pivot.y + float.Epsilon >= 1) pos.y += hd / 2;
		_rectTransform.pivot = pivot;
		// Offsets passed as Vector2 widen to Vector3 with zero z; the resulting local z is 0.
		_rectTransform.localPosition = new Vector3(pos.x, pos.y , 0) + shift;
		// The result decides whether the caller accepts this placement or tries the next one.
		return UiUtils.StageContainsBounds(_trueSizeTransform, true);
	}
}

}

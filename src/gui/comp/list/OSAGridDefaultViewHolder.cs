/*
 * Grid cell holder that finds a GameButton on its root and turns the button's click and press
 * signals into callbacks carrying the cell's item index. The subscriptions are made during init
 * and removed in Destroy.
 */
using System;
using Com.TheFallenGames.OSA.CustomAdapters.GridView;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Brirerix.gui.comp.list;

public class OSAGridDefaultViewHolder : CellViewsHolder
{
	public GameButton Button;

	public Transform Transform;

	// params: item index
	public Action<int, PointerEventData> HolderClick;

	// params: item index
	public Action<int, Transform, PointerEventData> HolderDown;

	public GameObject GameObject => root.gameObject;

	public override void InitWithExistingRootPrefab(RectTransform root)
	{
		base.InitWithExistingRootPrefab(root);

		// If the root has no GameButton, Button stays null, neither callback ever fires, and
		// Destroy skips unsubscribing.
		Button = GameObject.GetComponent<GameButton>();
		Transform = GameObject.GetComponent<Transform>();
		if (Button != null)
		{
			Button.Click.add(onPointerClick);
			Button.Down.add(onPointerDown);
		}
	}

	public override void Destroy()
	{
		if (Button != null)
		{
			Button.Click.remove(onPointerClick);
			Button.Down.remove(onPointerDown);
		}

		base.Destroy();
	}

	private void onPointerClick(PointerEventData evt)
	{
		if (HolderClick == null)
		{
			return;
		}

		// ItemIndex is read when the event arrives, so a reused cell reports the item it shows at
		// that moment.
		HolderClick(ItemIndex, evt);
	}

	private void onPointerDown(PointerEventData evt)
	{
		if (HolderDown == null)
		{
			return;
		}

		// The press callback also receives the cell's Transform along with the index.
		HolderDown(ItemIndex, Transform, evt);
	}
}

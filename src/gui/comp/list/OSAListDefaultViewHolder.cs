/*
 * List item holder that wires a GameButton found on its root to click and press callbacks that
 * receive the item index. Each of the three Init overloads runs the base setup first and then
 * InitInternal, and Destroy unsubscribes before the base teardown.
 */
using System;
using Com.TheFallenGames.OSA.Core;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Brirerix.gui.comp.list
{
	public class OSAListDefaultViewHolder : BaseItemViewsHolder
	{
		public GameButton Button;

		public Transform Transform;

		// params: item index
		public Action<int, PointerEventData> HolderClick;

		// params: item index
		public Action<int, Transform, PointerEventData> HolderDown;

		public GameObject GameObject => root.gameObject;

		/// <summary>
		/// InitInternal must run after base.Init, because the GameObject property reads root, which
		/// has to be set by then.
		/// </summary>
		public override void Init(GameObject rootPrefabGO, Transform parent, int itemIndex, bool activateRootGameObject = true, bool callCollectViews = true)
		{
			base.Init(rootPrefabGO, parent, itemIndex, activateRootGameObject, callCollectViews);
			InitInternal();
		}

		public override void InitInstantiated(GameObject root, Transform parent, int itemIndex, bool activateRootGameObject = true, bool callCollectViews = true)
		{
			base.InitInstantiated(root, parent, itemIndex, activateRootGameObject, callCollectViews);
			InitInternal();
		}

		public override void Init(GameObject rootPrefabGO, int itemIndex, bool activateRootGameObject = true, bool callCollectViews = true)
		{
			base.Init(rootPrefabGO, itemIndex, activateRootGameObject, callCollectViews);
			InitInternal();
		}

		/// <summary>
		/// A root without a GameButton leaves Button null, so no callbacks fire and Destroy skips
		/// unsubscribing.
		/// </summary>
		private void InitInternal()
		{
			Button = GameObject.GetComponent<GameButton>();
			Transform = GameObject.GetComponent<Transform>();
			if (Button != null)
			{
				Button.Click.add(onPointerClick);
				Button.Down.add(onPointerDown);
			}
		}

		/// <summary>
		/// Unsubscribing comes before base.Destroy, so the button's signals keep no handlers of a
		/// torn-down holder.
		/// </summary>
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

			// An unassigned callback is skipped. ItemIndex is read at event time, so it reflects
			// the item the holder currently shows.
			HolderClick(ItemIndex, evt);
		}

		private void onPointerDown(PointerEventData evt)
		{
			if (HolderDown == null)
			{
				return;
			}

			HolderDown(ItemIndex, Transform, evt);
		}
	}
}

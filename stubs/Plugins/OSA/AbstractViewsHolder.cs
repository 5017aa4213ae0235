// Stand-in for OSA's AbstractViewsHolder: holds the root of one item view and the index of the item it shows.
using UnityEngine;

namespace Com.TheFallenGames.OSA.Core
{
	public abstract class AbstractViewsHolder
	{
		public RectTransform root;

		public int ItemIndex { get; set; }

		public virtual void Init(GameObject rootPrefabGO, Transform parent, int itemIndex, bool activateRootGameObject = true, bool callCollectViews = true)
		{
			Setup(Object.Instantiate(rootPrefabGO, parent, false), itemIndex, activateRootGameObject, callCollectViews);
		}

		public virtual void Init(GameObject rootPrefabGO, int itemIndex, bool activateRootGameObject = true, bool callCollectViews = true)
		{
			Setup(Object.Instantiate(rootPrefabGO), itemIndex, activateRootGameObject, callCollectViews);
		}

		public virtual void InitInstantiated(GameObject root, Transform parent, int itemIndex, bool activateRootGameObject = true, bool callCollectViews = true)
		{
			if (parent != null) root.transform.SetParent(parent, false);
			Setup(root, itemIndex, activateRootGameObject, callCollectViews);
		}

		void Setup(GameObject go, int itemIndex, bool activate, bool collectViews)
		{
			root = go.GetComponent<RectTransform>();
			ItemIndex = itemIndex;
			if (activate) go.SetActive(true);
			if (collectViews) CollectViews();
		}

		public virtual void CollectViews() { }

		public virtual void Destroy()
		{
			if (root != null) Object.Destroy(root.gameObject);
			root = null;
		}
	}
}

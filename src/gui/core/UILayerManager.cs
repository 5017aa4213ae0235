/*
 * Keeps a serialized list of LayerData entries that tie keys and indices to layer Transforms. It
 * offers lookups by key or by Transform, and a comparison that orders UI objects by their parent's
 * layer.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Brirerix.gui.core
{
	public class UILayerManager : MonoBehaviour
	{
		[SerializeField] public List<LayerData> layers = new List<LayerData>();

		/// <summary>
		/// Returns obj of the first entry whose key equals str, or null when no key matches.
		/// </summary>
		public Transform GetLayerTransform(string str)
		{
			var data = layers.Find(x => x.key == str);
			return data == null ? null : data.obj;
		}

		public LayerData GetLayer(Transform layer)
		{
			foreach (var layerData in layers)
			{
				if (layerData.obj == layer)
				{
					return layerData;
				}
			}
			return null;
		}

		/// <summary>
		/// Sorts in descending order, and a parent that is not in the list counts as index 0.
		/// Example: child1 under layer index 2 and child2 under index 1 gives -1, so child1 comes
		/// first. Equal indices fall back to the parents' sibling indices, or to the children's own
		/// when they share a parent.
		/// </summary>
		public int Sort(Transform child1, Transform child2)
		{
			var index1 = 0;
			var index2 = 0;
			foreach (var layerData in layers)
			{
				if (layerData.obj == child1.parent)
				{
					index1 = layerData.index;
				}

				if (layerData.obj == child2.parent)
				{
					index2 = layerData.index;
				}
			}

			if (index1 == index2)
			{
				if (child1.parent != child2.parent)
				{
					index1 = child1.parent.GetSiblingIndex();
					index2 = child2.parent.GetSiblingIndex();
				}
				else
				{
					index1 = child1.GetSiblingIndex();
					index2 = child2.GetSiblingIndex();
				}
			}

			if (index1 > index2)
			{
				return -1;
			}

			return index1 < index2 ? 1 : 0;
		}
	}
}

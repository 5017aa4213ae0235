using System;
using UnityEngine;

namespace Brirerix.gui.core
{
	/// <summary>
	/// A UI layer: its key, its transform and its sort index (higher is drawn above).
	/// </summary>
	[Serializable]
	public class LayerData
	{
		public string key;
		public Transform obj;
		public int index;
	}
}

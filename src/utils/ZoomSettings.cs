/*
 * Inspector-tuned numbers for the view: zoom range and start value, X and Z pan limits, a center
 * cell, drag-area sizes, and two drag thresholds that are also exposed squared.
 */
using UnityEngine;

namespace Brirerix.utils
{
	public class ZoomSettings : MonoBehaviour
	{
		[SerializeField]
		public float ZoomMin = -9;
		[SerializeField]
		public float ZoomMax = 3;
		[SerializeField]
		public float ZoomInit = -5;
		[SerializeField]
		public float LimitMinX = -31.3f;
		[SerializeField]
		public float LimitMaxX = 14;
		[SerializeField]
		public float LimitMinZ = -8;
		[SerializeField]
		public float LimitMaxZ = 32;
		[SerializeField]
		public int CenterCellX = 140;
		[SerializeField]
		public int CenterCellY = 138;
		[SerializeField]
		public float ListDndAreaX = 8;
		[SerializeField]
		public float ListDndAreaY = 4;

		[SerializeField]
		public float MaxStationaryDragLimit = 5;
		[SerializeField]
		public float EventSystemPixelDragThreshold = 2.5f;

		/// <summary>
		/// Squaring lets a caller compare against a squared distance without a square root; the
		/// default 5 gives 25.
		/// </summary>
		public float MaxStationaryDragLimitSquared
		{
			get
			{
				return MaxStationaryDragLimit * MaxStationaryDragLimit;
			} 
		}

		public float EventSystemPixelDragThresholdSquared
		{
			get { return EventSystemPixelDragThreshold * EventSystemPixelDragThreshold; }
		}

    }
}

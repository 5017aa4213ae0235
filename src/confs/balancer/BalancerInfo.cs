/*
 * Plain config records for the balancer: its activation trigger and indexed final awards, plus
 * skin and view entries.
 */
using System.Collections.Generic;

using Brirerix.model.items;

namespace Brirerix.confs.balancer
{
	public class BalancerFinalAward
	{
		public int index;
		public List<Brirerix.items.ItemPoint> awards;

		/// <summary>
		/// Counts 0 when awards is null.
		/// </summary>
		public virtual int awardsCount { get { return (awards != null ? awards.Count : 0); } }
	}

	public class BalancerInfo : AbstractInfo
	{
		public TriggerInfo Activate;
		public List<BalancerFinalAward> FinalAwards = new List<BalancerFinalAward> ();
	}

	public class BalancerSkinInfo
	{
		public int id;
		public string title;
		public string image;

	}

	public class BalancerViewInfo
	{
		public int id;
		public int shipViewState;
		public string noteIcon;
	}
}

/*
 * Reduces condition handlers to requirement summaries keyed by condition key. Level and reputation
 * handlers become min/max ranges, openRegions becomes a bare key, and others are skipped. Several
 * handlers with the same key are merged so that their ranges intersect.
 */
using System.Collections.Generic;


namespace Brirerix.conditions.req
{
	public class Requiment
	{
		public string key;

		public Requiment ()
		{
		}

		public static Requiment getReq (string key)
		{
			Requiment result = new Requiment();
			result.key = key;

			return result;
		}
	}

	public class RequimentFactory
	{
		public RequimentFactory ()
		{
		}

		/// <summary>
		/// Null input gives null, and an empty list gives an empty map.
		/// </summary>
		public static Dictionary<string,Requiment> getReqs (List<BaseCondition> list)
		{
			if (list == null) return null;
			Dictionary<string, Requiment> reqs = new Dictionary<string, Requiment> ();

			for (int i=0; i<list.Count; i++)
			{
				BaseCondition cond 	= list [i];
				Requiment req 		= getReq (cond);
				if (req == null) continue;

				if (!reqs.ContainsKey (req.key))
					reqs [req.key] = req;
				else
					reqs [req.key] = concatReqs (reqs [req.key], req);
			}

			return reqs;
		}

		/// <summary>
		/// Keys other than level, reputation and openRegions give null, and getReqs skips them.
		/// </summary>
		private static Requiment getReq(BaseCondition cond) 
		{
			switch (cond.key)
			{
			case ConditionsFactory.LEVEL:		return RequimentLevel.getReq		(cond as _Cond_Level);
			case ConditionsFactory.REPUTATION:	return RequimentReputation.getReq	(cond as _Cond_Reputation);
			case ConditionsFactory.OPEN_REGIONS:return Requiment.getReq				(cond.key);
			default: return null;
			}
		}

		/// <summary>
		/// Only level and reputation entries merge; for any other key the first entry is kept.
		/// </summary>
		private static Requiment concatReqs(Requiment r1, Requiment r2) 
		{
			switch (r1.key)
			{
			case ConditionsFactory.LEVEL:		return RequimentLevel.concat		(r1 as RequimentLevel, 		r2 as RequimentLevel);
			case ConditionsFactory.REPUTATION:	return RequimentReputation.concat	(r1 as RequimentReputation, r2 as RequimentReputation);
			default: return r1;
			}
		}
	}

	public class RequimentLevel : Requiment
	{
		public int min;
		public int max;

		public static Requiment getReq(_Cond_Level cond) 
		{
			RequimentLevel result = new RequimentLevel ();
			result.key 		= ConditionsFactory.LEVEL;
			result.min 		= cond.getMinLevel ();
			result.max 		= cond.getMaxLevel ();

			return result;
		}

		/// <summary>
		/// Narrows r1 in place to the overlap of both ranges: 3..MaxValue with 0..10 becomes 3..10.
		/// If the ranges do not overlap, min ends up above max.
		/// </summary>
		public static Requiment concat(RequimentLevel r1, RequimentLevel r2) 
		{
			if (r2.min > r1.min) r1.min = r2.min;
			if (r2.max < r1.max) r1.max = r2.max;
				
			return r1;
		}
	}

	public class RequimentReputation : Requiment
	{
		public int min;
		public int max;

		public static Requiment getReq(_Cond_Reputation cond) 
		{
			RequimentReputation result = new RequimentReputation();
			result.key 		= ConditionsFactory.REPUTATION;
			result.min 		= cond.getMin();
			result.max 		= cond.getMax();
			
			return result;
		}

		/// <summary>
		/// Performs the same in-place range intersection as RequimentLevel.concat.
		/// </summary>
		public static Requiment concat(RequimentReputation r1, RequimentReputation r2) 
		{
			if (r2.min > r1.min) r1.min = r2.min;
			if (r2.max < r1.max) r1.max = r2.max;
			
			return r1;
		}
	}
}

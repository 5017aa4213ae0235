/*
 * Tracks payment shops, their goods and purchase locks, and turns between the ids and keys used
 * for them. A payment key resolves to an int uid through PayMapReverse, and that uid indexes
 * PayShopInfos for config and PayShopStateModels for state. A bought uid built by PayUtils packs a
 * payment uid with a good id, and GetPayGoodInfo splits it back apart. The lock tables are created
 * on first LockGood. Google goods are tracked by GoogleId, and all other goods by bought uid.
 */
using System;
using System.Collections.Generic;
using Glib.utils;
using Brirerix.model.proxy.payment;
using Brirerix.model.saleBeh;
using UnityEngine.Purchasing;

namespace Brirerix.model.proxy
{
	public class PayProxy
	{
		public bool IsActive;
		public bool IapIsActive;
		public InitializationFailureReason IapInitError;
		
		public Dictionary<string, PayFileState> PayFileStates = new Dictionary<string, PayFileState>();
		/// <summary>
		/// PayMap and PayMapReverse are read independently, uid to key here and key to uid in
		/// GetPayUid, so a payment resolves in one direction only if that direction's table holds
		/// it.
		/// </summary>
		public Dictionary<int, string> PayMap = new Dictionary<int, string>();
		public Dictionary<string, int> PayMapReverse = new Dictionary<string, int>();
		public Dictionary<int, List<string>> PayGroups = new Dictionary<int, List<string>>();
		public Dictionary<int, PayShopInfo> PayShopInfos = new Dictionary<int, PayShopInfo>();
		public Dictionary<int, PayShopStateModel> PayShopStateModels = new Dictionary<int, PayShopStateModel>();
		public Dictionary<int, PayBoughtModel> UnprocessedBought = new Dictionary<int, PayBoughtModel>();
		public Dictionary<string, PayGoogleStoreItemInfo> PayGoogleStoreItemInfos = new Dictionary<string, PayGoogleStoreItemInfo>();

		public Dictionary<string, SalePriorityItem> SaleGroups = new Dictionary<string, SalePriorityItem>();

		/// <summary>
		/// Stays null until the first LockGood call, and while null every IsGoodLocked query
		/// returns false.
		/// </summary>
		private Dictionary<string, bool> _goodGoogleLocked;
		private Dictionary<int, bool> _goodLocked;
		
		/// <summary>
		/// For Google goods, GetPayShopInfo is a strong lookup, so an unknown PaymentId throws
		/// before any lock is checked. A good that is not a PayGoodInfoGoogle throws
		/// ArgumentException.
		/// </summary>
		public bool IsGoodLocked(PayGoodInfoBase aGoodInfo)
		{
			if (aGoodInfo.Type == ShopType.WEB_Google)
			{
				var goodInfo = GetPayShopInfo(aGoodInfo.PaymentId).GetGood(aGoodInfo.Id) as PayGoodInfoGoogle;
				if (goodInfo == null) throw new ArgumentException("goodGoogleInfo is not PayGoodInfoGoogle! PaymentUid=" + aGoodInfo.PaymentId + " GoodId=" + aGoodInfo.Id);

				return _goodGoogleLocked != null && _goodGoogleLocked.ContainsKey(goodInfo.GoogleId) && _goodGoogleLocked[goodInfo.GoogleId];
			}

			var boughtKey = PayUtils.BoughtUid(aGoodInfo.PaymentId, aGoodInfo.Id);

			return _goodLocked != null && _goodLocked.ContainsKey(boughtKey) && _goodLocked[boughtKey];

		}
		
		public void LockGood(PayGoodInfoBase aGoodInfo)
		{
			if (aGoodInfo.Type == ShopType.WEB_Google)
			{
				var goodInfo = GetPayShopInfo(aGoodInfo.PaymentId).GetGood(aGoodInfo.Id) as PayGoodInfoGoogle;
				if (goodInfo == null) throw new ArgumentException("goodGoogleInfo is not PayGoodInfoGoogle! PaymentUid=" + aGoodInfo.PaymentId + " GoodId=" + aGoodInfo.Id);
				
				if (_goodGoogleLocked == null) _goodGoogleLocked = new Dictionary<string, bool>();

				_goodGoogleLocked[goodInfo.GoogleId] = true;
				return;
			}
			
			if (_goodLocked == null) _goodLocked = new Dictionary<int, bool>();
			
			_goodLocked[PayUtils.BoughtUid(aGoodInfo.PaymentId, aGoodInfo.Id)] = true;
		}
		
		/// <summary>
		/// Clears only Google locks. The PayGoodInfoBase overload clears only the bought-uid table,
		/// so a Google good locked by LockGood is released here by its GoogleId.
		/// </summary>
		public void UnlockGood(string aGoodGoogleId)
		{
			if (_goodGoogleLocked == null) return;
			
			_goodGoogleLocked.Remove(aGoodGoogleId);
		}
		
		public void UnlockGood(PayGoodInfoBase aGoodInfo)
		{
			if (_goodLocked == null) return;
			
			_goodLocked.Remove(PayUtils.BoughtUid(aGoodInfo.PaymentId, aGoodInfo.Id));
		}

		public void SetPayFileState(string fileKey, PayFileState state)
		{
			PayFileStates[fileKey] = state;
		}

		public PayFileState GetPayFileState(string fileKey)
		{
			// An unknown key reports PayFileState.Undefined instead of throwing.
			return PayFileStates.ContainsKey(fileKey) ? PayFileStates[fileKey] : PayFileState.Undefined;
		}

		public PayShopStateModel GetPayShopStateModel(int uid, bool strong = true)
		{
			if (strong && !PayShopStateModels.ContainsKey(uid)) throw new ArgumentException("!PayShopStateModels.ContainsKey(" + uid + ")");

			return PayShopStateModels.Get(uid);
		}

		public PayShopStateModel GetPayShopStateModel(string key, bool strong = true)
		{
			// Resolves the key to a uid first. In non-strong mode a missing key becomes -1, which
			// is then looked up as a uid.
			return GetPayShopStateModel(GetPayUid(key, strong), strong);
		}

		public PayShopInfo GetPayShopInfo(int uid, bool strong = true)
		{
			if (strong && !PayShopInfos.ContainsKey(uid)) throw new ArgumentException("!PayShopInfos.ContainsKey(" + uid + ")");

			return PayShopInfos.Get(uid);
		}

		public PayShopInfo GetPayShopInfo(string key, bool strong = true)
		{
			return GetPayShopInfo(GetPayUid(key, strong), strong);
		}

		/// <summary>
		/// The shop info lookup is always strong, so an unknown payment uid throws even when strong
		/// is false. Here strong only governs what happens when the good itself is missing.
		/// </summary>
		public PayGoodInfoBase GetPayGoodInfo(int boughtUid, bool strong = true)
		{
			var payUid = PayUtils.PayUidFromBoughtUid(boughtUid);
			var goodId = PayUtils.GoodIdFromUid(boughtUid);
			var good = GetPayShopInfo(payUid).GetGood(goodId, false);
			if (good == null && strong) throw new ArgumentException("good==null! payUid=" + payUid + " goodId=" + goodId);

			return good;
		}

		public bool ContainsPayKey(int uid)
		{
			return PayMap.ContainsKey(uid);
		}
		
		public string GetPayKey(int uid, bool strong = true)
		{
			if (strong && !PayMap.ContainsKey(uid)) throw new ArgumentException("!PayMap.ContainsKey(" + uid + ")");

			return PayMap.Get(uid);
		}
		
		public int GetPayUid(string key, bool strong = true)
		{
			if (strong && !PayMapReverse.ContainsKey(key)) throw new ArgumentException("!PayMapReverse.ContainsKey(" + key + ")");
				
			return PayMapReverse.ContainsKey(key) ? PayMapReverse.Get(key) : -1;
		}

		public bool ContainsPayUid(string key)
		{
			return PayMapReverse.ContainsKey(key);
		}

		public List<string> GetPayGroups(int uid)
		{
			return PayGroups.Get(uid);
		}

		/// <summary>
		/// Returns the first match in dictionary enumeration order, or null.
		/// </summary>
		public PayShopInfo GetPayShopInfoByGroup(string group)
		{
			foreach (var v in PayShopInfos.Values)
			{
				if (v.HasGroup(group)) return v;
			}

			return null;
		}

		/// <summary>
		/// State models with no matching shop info are skipped instead of throwing.
		/// </summary>
		public PayShopStateModel GetPayShopStateModelByGroup(string group)
		{
			foreach (var v in PayShopStateModels.Values)
			{
				var info = GetPayShopInfo(v.Uid, false);
				if (info == null) continue;

				if (info.HasGroup(group)) return v;
			}

			return null;
		}

		public int GetPayUidByGroup(string group)
		{
			foreach (var v in PayShopStateModels.Values)
			{
				var info = GetPayShopInfo(v.Uid, false);
				if (info == null) continue;
				
				if (info.HasGroup(group)) return v.Uid;
			}

			return -1;
		}

		/// <summary>
		/// With inverse false, this collects the infos that have any of the groups. With inverse
		/// true, it collects those that have none of them.
		/// </summary>
		public virtual List<PayShopInfo> GetPayShopInfoByGroups(List<string> groups, bool inverse = false)
		{
			var result = new List<PayShopInfo>();
			foreach (var v in PayShopInfos.Values)
			{
				if (inverse && !v.HasAnyGroup(groups))
				{
					result.Add(v);
					continue;
				}
				if (!inverse && v.HasAnyGroup(groups)) result.Add(v);
			}

			return result;
		}

		public List<PayShopStateModel> GetPayShopStateModelByGroups(List<string> groups, bool inverse = false)
		{
			var result = new List<PayShopStateModel>();
			foreach (var v in PayShopStateModels.Values)
			{
				var info = GetPayShopInfo(v.Uid, false);
				if (info == null) continue;

				if (inverse && !info.HasAnyGroup(groups))
				{
					result.Add(v);
					continue;
				}
				
				if (!inverse && info.HasAnyGroup(groups)) result.Add(v);
			}

			return result;
		}

		/// <summary>
		/// Scans every good of every shop and returns the uid derived from the first good whose
		/// GoogleId matches, or -1 if none does.
		/// </summary>
		public int GetPaymentUidByGoogleId(string googleId)
		{
			foreach (var shopInfo in PayShopInfos.Values)
			{
				foreach (var goodInfo in shopInfo.Goods)
				{
					if (goodInfo is PayGoodInfoGoogle && (goodInfo as PayGoodInfoGoogle).GoogleId == googleId)
					{
						return PayUtils.PayUidFromBoughtUid(PayUtils.BoughtUid(shopInfo.Uid, goodInfo.Id));
					}
				}	
			}

			return -1;
		}

		/// <summary>
		/// Non-Google and missing goods give null, but an unknown payment uid still throws through
		/// GetPayGoodInfo. PayGoogleStoreItemInfos is indexed directly, so a Google good whose
		/// store info is not loaded throws KeyNotFoundException.
		/// </summary>
		public MobileCost GetMobileCost(int boughtUid)
		{
			var goodInfo = GetPayGoodInfo(boughtUid, false) as PayGoodInfoGoogle;
			if (goodInfo != null)
			{
				var googleItemInfo = PayGoogleStoreItemInfos[goodInfo.GoogleId];
				return new MobileCost
				{
					Cost = googleItemInfo.ItemCost,
					CurrencyKey = googleItemInfo.ItemCurrency
				};
			}
				
			return null;
		}
	}
}

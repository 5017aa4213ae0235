/*
 * Shared state store for root UI screens, keyed by UniKey. It holds registered data in
 * RootDataPools, screens being opened in InOpening, opened ones in Opened, and their mediators,
 * running transitions and hidden keys. A screen counts as open by data when its key is in Opened,
 * and as open by mediator only when its mediator is Enabled, so the two checks can disagree.
 */
using System.Collections.Generic;
using Glib.utils;
using Glib.utils.conflicts;
using Brirerix.gui.controls;
using Brirerix.Glib.utils.commands;

namespace Brirerix.gui.core
{
	public class UIRootMngProxy
	{
		#region Fields
		
		public readonly Dictionary<string, UIRootData> InOpening = new Dictionary<string, UIRootData>();
		public readonly Dictionary<string, UIRootData> RootDataPools = new Dictionary<string, UIRootData>();
		public readonly Dictionary<string, UIRootData> Opened = new Dictionary<string, UIRootData>();
		public readonly Dictionary<string, IUiRootMediator> Mediators = new Dictionary<string, IUiRootMediator>();
		public readonly ConflictSpaceController<UIRootData> ConflictController = new ConflictSpaceController<UIRootData>();
		public readonly Dictionary<string, IAsyncCom> Transitions = new Dictionary<string, IAsyncCom>();
		public readonly HashSet<string> HiddenMediatorsKeys = new HashSet<string>();
		#endregion

		/// <summary>
		/// True when any opened data carries the "window" tag.
		/// </summary>
		public bool HasOpenedWindow => GetOpenedDataByTag("window") != null;

		/// <summary>
		/// False for an unregistered key; for a registered one, the conflict controller decides.
		/// </summary>
		public bool IsInConflict(string unikey)
		{
			var root = RootDataPools.Get(unikey);
			return root != null && ConflictController.IsInConflict(root);
		}
		
		#region GET API

		public bool IsMediatorOpen(string uniKey)
		{
			return GetOpenedMediator(uniKey) != null;
		}

		public bool IsDataOpen(string uniKey)
		{
			return Opened.ContainsKey(uniKey);
		}

		/// <summary>
		/// Appends to result rather than replacing its contents, so a reused list must be cleared
		/// by the caller; null creates a new list.
		/// </summary>
		public List<UIRootData> GetOpenedDatas(List<UIRootData> result = null)
		{
			if (result == null)
			{
				result = new List<UIRootData>();
			}
			
			result.AddRange(Opened.Values);
			return result;
		}

		/// <summary>
		/// Like GetOpenedDatas but skips keys in HiddenMediatorsKeys, so hidden screens are left
		/// out of sort ordering.
		/// </summary>
		public List<UIRootData> GetRealOpenedDatas(List<UIRootData> result = null)
		{
			if (result == null)
			{
				result = new List<UIRootData>();
			}

			foreach (var uiRootData in Opened.Values)
			{
				if (!HiddenMediatorsKeys.Contains(uiRootData.UniKey))
				{
					result.Add(uiRootData);
				}
			}
			return result;
		}

		/// <summary>
		/// Builds a new list on every call, keeping mediators whose root key maps to an Enabled
		/// mediator.
		/// </summary>
		public List<IUiRootMediator> GetOpenedMediators()
		{
			var mediatorsList = new List<IUiRootMediator>();
			foreach (var mediator in Mediators.Values)
			{
				if (IsMediatorOpen(mediator.Root.UniKey))
				{
					mediatorsList.Add(mediator);
				}
			}
			return mediatorsList;
		}

		public IUiRootMediator GetOpenedMediator(string uniKey)
		{
			if (uniKey == null)
			{
				return null;
			}

			var mediator = Mediators.Get(uniKey);
			return mediator != null && mediator.State == UiMediatorState.Enabled ? mediator : null;
		}

		/// <summary>
		/// Returns the first match in dictionary enumeration order. With several tagged screens,
		/// which one is returned is not defined by this code.
		/// </summary>
		public UIRootData GetOpenedDataByTag(string tag)
		{
			if (tag == null)
			{
				return null;
			}
			
			foreach (var uiRootData in Opened.Values)
			{
				if (uiRootData.HasTag(tag))
				{
					return uiRootData;
				}
			}
			return null;
		}

		public IUiRootMediator GetOpenedMediatorByTag(string tag)
		{
			if (tag == null)
			{
				return null;
			}

			foreach (var mediator in Mediators.Values)
			{
				var data = mediator.Root;
				if (IsMediatorOpen(data.UniKey) && data.HasTag(tag))
				{
					return mediator;
				}
			}
			return null;
		}

		/// <summary>
		/// Linear search by reference over Transitions; returns null when the transition is not
		/// stored.
		/// </summary>
		public string GetTransitionUnikey(IAsyncCom transition)
		{
			foreach (var transitionKeyValuePair in Transitions)
			{
				if (transitionKeyValuePair.Value == transition)
				{
					return transitionKeyValuePair.Key;
				}
			}
			return null;
		}

		#endregion

		public IUiRootMediator GetMediator(string unikey)
		{
			return Mediators.Get(unikey);
		}
	}
}

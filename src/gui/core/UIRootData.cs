/*
 * Holds the settings and runtime state of one UI window: its key, close and modal flags, prefab
 * link, parent, tags and conflict groups. It serves as an IConflictTarget, where Groups maps onto
 * ConflictGroups and SubPriority maps onto CallTimestamp. RealClosed and Inited are created on
 * their first read. Their Dispatch methods do nothing until one of those properties has been read,
 * so a listener must read the property before the dispatch happens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brirerix.gui.utils;
using Glib.utils.conflicts;
using org.osflash.signals;
using UnityEngine;

namespace Brirerix.gui.core
{
	public class UIRootData : IConflictTarget
	{
		public string UniKey;
		public int OpenIndex;

		/// <summary>
		/// Используется ТОЛЬКО в Banner.Show, не использовать в других местах.
		/// </summary>
		public bool CloseByBackgroundClick = true;

		/// <summary>
		/// Флаг определяет будут ли происходить клики по фону во время анимации открытия окна.
		/// CloseByBackgroundClick подразумевается как true.
		/// </summary>
		public bool CloseByBackgroundClickInOpenProccess = true;

		public bool SkipOpenTransitionByBackgroundClick = false;
		
		public bool IsModal    = true;
		public object Data;
		public Vector3 Position;
		public List<string> ConflictGroups;
		public List<string> Tags;
		public List<string> CloseTags;

		public Transform Parent;

		/// <summary>
		/// запрещать отображение графической карты под информером
		/// </summary>
		public bool DisableMap = false;

		/// <summary>
		/// timestamps of the call
		/// </summary>
		public double CallTimestamp;

		[Obsolete("use AssetLinkKey and AssetLinkProxy.GetLink")]
		AssetLink _assetLink;
		/// <summary>
		/// Путь до префаба
		/// </summary>
		[Obsolete("use AssetLinkKey and AssetLinkProxy.GetLink")]
		public AssetLink AssetLink
		{
			// A non-empty AssetLinkKey overrides the stored field, so a value assigned through the
			// setter is ignored while a key is set.
			get { return string.IsNullOrEmpty(AssetLinkKey) ? _assetLink : AssetLinkProxy.GetLink(AssetLinkKey); }
			set { _assetLink = value; }
		}

		public string AssetLinkKey;

		public AssetLink[] AssetDependencies;

		public bool         DestroyByClose;

		public Type         Control;

	    private Signal _realClosed;

		public void DispatchRealClose()
		{
			// A null signal means no one has read RealClosed yet, so there are no listeners to
			// notify.
			if (_realClosed == null) return;
			_realClosed.dispatch();
		}

		private Signal<UIRootData> _inited;

		public void DispatchInited()
		{
			if (_inited == null) return;
			_inited.dispatch(this);
		}

	    public Signal RealClosed
	    {
	        get
	        {
                // The getter creates the signal on first access, which is what later makes
                // DispatchRealClose fire.
                return _realClosed == null ? _realClosed = new Signal() : _realClosed;
	        }
	    }

		public Signal<UIRootData> Inited
		{
			get
			{
				return _inited == null ? _inited = new Signal<UIRootData>() : _inited;
			}
		}

		/// <summary>
		/// This returns UniKey, which may be null if no key was assigned.
		/// </summary>
		public override string ToString()
		{
			return UniKey;
		}

		#region IConflictTarget реализация

		public List<string> Groups
		{
			get { return ConflictGroups; }
			set { ConflictGroups = value; }
		}

		/// <summary>
		/// This aliases CallTimestamp, so the window's call time acts as the secondary priority in
		/// conflict resolution.
		/// </summary>
		public double SubPriority
		{
			get { return CallTimestamp; }
			set { CallTimestamp = value; }
		}

		public int Priority { get; set; }

		/// <summary>
		/// This returns true when any of this window's groups appears in other. For example,
		/// {"a","b"} against {"b"} gives true, while a null or empty list on either side gives
		/// false.
		/// </summary>
		public bool HasConflict(List<string> other) {
			if (other == null || Groups == null) {
				return false;
			}
			return Groups.Any(t => other.IndexOf(t) >= 0);
		}

		#endregion

		public bool HasTag(string tag)
		{
			if (tag == null) {
				return false;
			}
			if (Tags == null) {
				return false;
			}
			return Tags.IndexOf(tag) >= 0;
		}

		public bool HasAnyTag(List<string> tags)
		{
			if (tags == null) {
				return false;
			}
			if (Tags == null) {
				return false;
			}
			// This returns true on any overlap between the two tag lists, and false when either
			// list is null or empty.
			return Tags.Any(tag => tags.IndexOf(tag) >= 0);
		}
	}
}

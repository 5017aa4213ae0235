/*
 * Base for the per-type label markers of one player. init stores the label config. activate looks
 * up the player's label info by gid and wires its update signal, and each label's state signal, to
 * _updateInfo, which subclasses override to redraw. destroy unhooks those signals once and then
 * calls _destroy for subclass cleanup.
 */
namespace Brirerix.modules.labels.view
{
	public class LabelsView_Base
	{
		/// <summary>
		/// Marker states passed to the views: WAIT while a label is new, HELPED otherwise, and NONE
		/// to hide the marker.
		/// </summary>
		public const string WAIT = "wait";

		public const string HELPED = "helped";

		public const string NONE = "none";

		private int _gid;

		private bool _destroyed;

		[Mivotix.Di.Inject]
		public Brirerix.modules.playerInfo.PlayerInfoMng playerInfoMng;

		[Mivotix.Di.Inject]
		public Mivotix.Di.IInjector injector;

		[Mivotix.Di.Inject]
		public global::Brirerix.modules.labels.LabelsMng labels;

		protected global::Brirerix.confs.labels.LabelInfo_Base _info;

		protected global::Brirerix.modules.playerInfo.info.PlayerInfo_LabelsBase _playerInfo;

		/// <summary>
		/// Labels whose stateSgn this view listens to, keyed by id, so they can be unsubscribed
		/// later.
		/// </summary>
		protected System.Collections.Generic.Dictionary<int, global::Brirerix.modules.labels.data.LabelStateInfo_Base> _labels;

		public LabelsView_Base()
		{
			_labels = new System.Collections.Generic.Dictionary<int, global::Brirerix.modules.labels.data.LabelStateInfo_Base>();
		}

		public virtual int gid
		{
			get
			{
				return _gid;
			}
		}

		public virtual void init(global::Brirerix.confs.labels.LabelInfo_Base info)
		{
			_info = info;
		}

		/// <summary>
		/// Requires init first, because _updateInfo reads _info. If the player info is not loaded
		/// yet, the first refresh waits for updatedSgn.
		/// </summary>
		public virtual void activate(int gid)
		{
			_gid = gid;
			_playerInfo = (playerInfoMng.getInfo(_gid, "labels") as Brirerix.modules.playerInfo.info.PlayerInfo_LabelsBase);
			if (_playerInfo.hasInfo)
			{
				_updatePlayerInfo();
			}
			_playerInfo.updatedSgn.add(_updatePlayerInfo);
		}

		/// <summary>
		/// Old labels are unsubscribed before current ones are subscribed, so a label kept across
		/// updates is never subscribed twice.
		/// </summary>
		private void _updatePlayerInfo()
		{
			System.Collections.Generic.Dictionary<int, global::Brirerix.modules.labels.data.LabelStateInfo_Base>.ValueCollection.Enumerator enumerator = _labels.Values.GetEnumerator();
			while (enumerator.MoveNext())
			{
				global::Brirerix.modules.labels.data.LabelStateInfo_Base current = enumerator.Current;
				if (current != null)
				{
					current.stateSgn.remove(_updateInfo);
				}
			}
			System.Collections.Generic.Dictionary<int, global::Brirerix.modules.labels.data.LabelStateInfo_Base> dictionary = _playerInfo.labelsMap;
			System.Collections.Generic.Dictionary<int, global::Brirerix.modules.labels.data.LabelStateInfo_Base>.ValueCollection.Enumerator enumerator2 = dictionary.Values.GetEnumerator();
			while (enumerator2.MoveNext())
			{
				global::Brirerix.modules.labels.data.LabelStateInfo_Base current2 = enumerator2.Current;
				if (current2 != null)
				{
					_labels[current2.id] = current2;
					current2.stateSgn.add(_updateInfo);
				}
			}
			_updateInfo();
		}

		protected virtual void _updateInfo()
		{
		}

		/// <summary>
		/// Guarded so a second call does nothing. Subclass cleanup belongs in _destroy, which runs
		/// last, after all signals are unhooked.
		/// </summary>
		public virtual void destroy()
		{
			if (_destroyed)
			{
				return;
			}
			_destroyed = true;
			if (_labels != null)
			{
				System.Collections.Generic.Dictionary<int, global::Brirerix.modules.labels.data.LabelStateInfo_Base>.ValueCollection.Enumerator enumerator = _labels.Values.GetEnumerator();
				while (enumerator.MoveNext())
				{
					global::Brirerix.modules.labels.data.LabelStateInfo_Base current = enumerator.Current;
					if (current != null)
					{
						current.stateSgn.remove(_updateInfo);
					}
				}
				_labels = null;
			}
			if (_playerInfo != null)
			{
                _playerInfo.updatedSgn.remove(_updatePlayerInfo);
				_playerInfo = null;
			}
			_destroy();
		}

		protected virtual void _destroy()
		{
		}
	}
}

using System;
using System.Collections.Generic;
using Brirerix.catalystEvent;
using Brirerix.locations.cmds;
using Mivotix.Di;

namespace Brirerix.objects
{
	/// <summary>
	/// Watches the objects whose modificator waits for a catalyst event: when the event comes and
	/// the catalyst conditions hold, the object is modified. An object leaves the watch when it is
	/// unregistered or removed from the map.
	/// </summary>
	public class ObjectModificationManager : IObjectModificationManager
	{
		[Inject] public GameEventsMng GameEventsMng;
		[Inject] public ILocationCmds LocationCmds;

		[Inject] public BrirerixObjectSignals BrirerixObjectSignals;

		private bool _listensRemoved;
		private readonly Dictionary<BrirerixObjectModel, Action> _watched = new Dictionary<BrirerixObjectModel, Action>();

		public void Register(BrirerixObjectModel objectModel)
		{
			var modInfo = objectModel?.Info?.ModificatorInfo;
			if (modInfo == null || string.IsNullOrEmpty(modInfo.eventCatalyst) || _watched.ContainsKey(objectModel))
				return;
			if (!_listensRemoved)
			{
				_listensRemoved = true;
				BrirerixObjectSignals.OnRemoved.add(Unregister);
			}
			Action callback = () => OnCatalyst(objectModel);
			_watched[objectModel] = callback;
			GameEventsMng.addEventClb(modInfo.eventCatalyst, callback);
		}

		public void Unregister(BrirerixObjectModel objectModel)
		{
			Action callback;
			if (objectModel == null || !_watched.TryGetValue(objectModel, out callback))
				return;
			_watched.Remove(objectModel);
			GameEventsMng.removeEventClb(objectModel.Info.ModificatorInfo.eventCatalyst, callback);
		}

		private void OnCatalyst(BrirerixObjectModel objectModel)
		{
			// A locked object is busy (e.g. already being modified); it stays watched for the next
			// event.
			if (objectModel.IsDestroyed)
			{
				Unregister(objectModel);
				return;
			}
			if (objectModel.IsLocked || !objectModel.Info.ModificatorInfo.isCatalystAccept)
				return;
			Unregister(objectModel);
			LocationCmds.ModifyObject(objectModel, true);
		}
	}
}

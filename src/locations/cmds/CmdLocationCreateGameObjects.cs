/*
 * Builds one object model per uid from a shared ObjectInfo, placing each at the DeployPosition
 * with the same index and flipping it when asked; each model is appended to the optional result
 * list and announced through OnAdded, but is not added to the location or its grid here.
 */
using Glib.utils.commands;
using Brirerix.confs;
using Brirerix.gameObjs;
using System.Collections.Generic;
using Brirerix.objects;
using Mivotix.Di;
using Brirerix.model.deploy;

namespace Brirerix.locations.cmds
{
	public class CmdLocationCreateGameObjects : ICommand
	{
		[Inject] public IBrirerixObjectModelFactory BrirerixObjectModelFactory { private get; set; }
		[Inject] public ILocationModule LocationsManager { private get; set; }
		[Inject] public BrirerixObjectSignals BrirerixObjectSignals { private get; set; }

		private ObjectInfo _info;
		private List<uint> _uids;
		private List<DeployPosition> _positions;
		private List<BrirerixObjectModel> _result;

		public CmdLocationCreateGameObjects()
		{
		}
            
		public ICommand init(ObjectInfo info, List<uint> uids, List<DeployPosition> positions, List<BrirerixObjectModel> result)
		{
			_info = info;
			_uids = uids;
			_positions = positions;
			_result = result;
			return this;
		}

		public void execute()
		{
			ILocation location = LocationsManager.Current;
			// _positions needs at least as many entries as _uids, or the List indexer throws.
			for (int i = 0; i < _uids.Count; ++i)
			{
				DeployPosition deployPosition = _positions[i];
				// In the default unchecked context a uid above int.MaxValue wraps, e.g. 4294967295
				// becomes -1.
				StateModel stateModel = new StateModel((int)_uids[i]);
				stateModel.SetPosition(deployPosition.x, deployPosition.y);
				if (deployPosition.flipped)
				{
					stateModel.IsFlipped = true;
				}
				BrirerixObjectModel gameObj = BrirerixObjectModelFactory.CreateModel(_info, stateModel);
				if (_result != null)
				{
					_result.Add(gameObj);
				}

				BrirerixObjectSignals.OnAdded.dispatch(gameObj);
			}
		}
	}
}

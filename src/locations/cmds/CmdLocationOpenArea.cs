/*
 * Command that receives a map area and the state models of the objects for that area through Init,
 * which returns the command itself for chained execution.
 */
using Glib.utils.commands;
using System.Collections.Generic;
using Brirerix.gameObjs;

namespace Brirerix.locations.cmds
{
	public class CmdLocationOpenArea : ICommand
	{
		private MapArea _mapArea;
		private List<StateModel> _stateModels;

		public CmdLocationOpenArea()
		{
		}

		public ICommand Init(MapArea mapArea, List<StateModel> objectStateModels)
		{
			_mapArea = mapArea;
			_stateModels = objectStateModels;
			return this;
		}

		public void execute()
		{
		}
	}
}

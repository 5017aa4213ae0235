using Brirerix.confs;
using Brirerix.gameObjs;
using Brirerix.objects;

namespace Brirerix.model.proxy.respObj
{
	/// <summary>
	/// A map object that grows back after it is collected; State is 0 off, 1 complete, 2 growing.
	/// </summary>
	public class RespObjectModel : BrirerixObjectModel
	{
		public int State;
		public int TimerUid = -1;
		public int Timestamp;

		public RespObjectInfo RespObjectInfo => Info.MainModuleInfo as RespObjectInfo;

		protected override void init(StateModel stateModel, int currentTime)
		{
			base.init(stateModel, currentTime);
			Timestamp = currentTime;
			var state = stateModel.GetInfo<RespStateModel>(ModuleId.RESPAWN_OBJECT.id);
			if (state == null) return;
			State = state.State;
			TimerUid = state.TimerUid;
			if (state.Timestamp > 0) Timestamp = state.Timestamp;
		}
	}
}

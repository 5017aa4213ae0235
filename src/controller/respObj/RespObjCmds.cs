/*
 * Entry point for respawn actions: each method resolves the matching command from the injector,
 * gives it the model and runs it. The argument useMod is not passed to the command.
 */
using Brirerix.model.proxy.respObj;
using Brirerix.utils;
using Mivotix.Di;

namespace Brirerix.controller.respObj {
	public class RespObjCmds {
		[Inject] public IInjector Injector;

		public void Start(RespObjectModel model) {
			Injector.GetInstance<CmdRespObjStart>().Init(model).execute();
		}
		
		public void Skip(RespObjectModel model) {
			Injector.GetInstance<CmdRespObjSkipTime>().Init(model).execute();
		}

		public void ActualTime(RespObjectModel model) {
			Injector.GetInstance<CmdRespObjActualTime>().Init(model).execute();
		}

		public void AddTimeHandler(RespObjectModel model) {
			Injector.GetInstance<CmdRespObjAddTimeHandler>().Init(model).execute();
		}

		public void RemoveTimeHandler(RespObjectModel model) {
			Injector.GetInstance<CmdRespObjRemoveTimeHandler>().Init(model).execute();
		}

		public void RespComplete(RespObjectModel model) {
			Injector.GetInstance<CmdRespObjComplete>().Init(model).execute();
		}
		
		public void Handle(RespObjectModel model, bool useMod = true) {
			Injector.GetInstance<CmdRespObjectHandle>().Init(model).execute();
		}

		public void Click(RespObjectModel model) {
			Injector.GetInstance<CmdRespClick>().Init(model).execute();
		}
	}
}

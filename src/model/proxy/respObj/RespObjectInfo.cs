using Brirerix.confs;

namespace Brirerix.model.proxy.respObj
{
	/// <summary>
	/// Respawn module of an object: it grows back in Time seconds and is collected when ready.
	/// Type "builder" objects name the worker that builds them.
	/// </summary>
	public class RespObjectInfo : MainModuleInfo
	{
		public string Type = "default";
		public int WorkerId;
		public int Time;
		public int SkipId;
		public string FlagType;
		public bool AutoComplete;
	}
}

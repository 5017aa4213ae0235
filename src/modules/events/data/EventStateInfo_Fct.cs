/*
 * Factory that builds an event's state object from the event's configured type.
 */
using Mivotix.Di;
using Brirerix.confs.info_mng;

namespace Brirerix.modules.events.data
{
	public class EventStateInfo_Fct
	{
		[Inject]
		public EventsInfoManager info;

		public virtual EventStateInfo_Base initModel(int id)
		{
			// An unknown id and an unsupported type both throw ArgumentException.
			EventModel_Base mod = info.getEventInfo(id);
			if(mod==null)
				throw new System.ArgumentException("Unknown event! id="+id);

			switch(mod.type)
			{
			case EventTypes.INVITE:
				return new EventStateInfo_Invite(id);
			default:
				throw new System.ArgumentException("Unknown type! type="+mod.type);
			}
		}

		public virtual EventStateInfo_Base modelFromBuffer(ByteArray buffer)
		{
			// Wire layout: a short id, then the type-specific body read by fromBuffer.
			int id = buffer.ReadShort();
			
			EventStateInfo_Base ret = initModel(id);
			ret.fromBuffer( buffer );

			return ret;
		}
	}
}

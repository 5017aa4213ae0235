/*
 * Sends an empty den award collection request. As a SocketRequest_Message it defines no reply
 * parsing or COMPLETE promise of its own.
 */
using UnityEngine;
using Brirerix;
using Glib.socket;

namespace Brirerix.net.sock.requests.data_request.den
{
	public class SR_2207_DenCollectAward : SocketRequest_Message
	{
		//============================================================
		// Constructor
		//------------------------------------------------------------
		public SR_2207_DenCollectAward() : base(SocketRequestType.DEN_COLLECT_AWARD)
        {
		}
	}
}

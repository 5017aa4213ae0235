/*
 * Network bridge for the academy. Each call wraps its arguments in a matching request, sends it
 * through _request and returns that request's COMPLETE promise, so results arrive asynchronously.
 * Init resolves with a flag, two ints and the item state list. OpenBox resolves with item points
 * for the given level and stars.
 */
using System.Collections.Generic;

using org.osflash.signals;


using Brirerix.model;
using Brirerix.model.academy;

using Brirerix.net.sock.requests;
using Brirerix.net.sock.requests.data_request;

using Brirerix.items;
using Brirerix.net.requests;


namespace Brirerix.net.bridge
{
	public class NetBridge_Academy : NetBridge_Base, INetBridge_Academy
	{
		public NetBridge_Academy ()
		{
		}

		public Promise<bool, int, int, List<AcademyItemStateModel>> Init ()
		{
			SR_2800_AcademyInit request = new SR_2800_AcademyInit ();
			return _request (request).COMPLETE;
		}

		public Promise<bool> Activate ()
		{
			SR_2801_AcademyActivate request = new SR_2801_AcademyActivate ();
			return _request (request).COMPLETE;
		}
		
		public Promise<bool> GetUpgrade (int itemId)
		{
			SR_2802_AcademyGetUpgrade request = new SR_2802_AcademyGetUpgrade (itemId);
			return _request (request).COMPLETE;
		}
		
		public Promise<List<ItemPoint>> OpenBox (int currentLevel, int currentStars)
		{
			SR_2803_AcademyOpenBox request = new SR_2803_AcademyOpenBox (currentLevel, currentStars);
			return _request (request).COMPLETE;
		}
	}
}

/*
 * Finds the trigger handler for a trigger info, and adds or removes callbacks on a named event.
 */
using System;
using Brirerix.confs;

namespace Brirerix.catalystEvent
{
	public interface IGameEventsMng
	{
		TriggerHandler triggerHandler_byInfo(TriggerInfo info);
		void addEventClb(string eventKey, Action callback);
		void removeEventClb(string eventKey, Action callback);
	}
}

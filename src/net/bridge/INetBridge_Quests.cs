/*
 * Quest network bridge: Access and Init return promises, and Init yields a bool, an int and the
 * quest models. Commands by quest uid return nothing, and QuestAdded signals each added quest
 * model.
 */
using System.Collections.Generic;
using UnityEngine;

using Brirerix.net.bridge;
using Brirerix.net.sock;
using Brirerix.net.sock.requests;
using Brirerix.model.proxy.quests;

using Glib.utils.commands;

using org.osflash.signals;

namespace Brirerix.net.bridge 
{
	public interface INetBridge_Quests : INetBridge
	{
		Signal<QuestModel> QuestAdded { get;}
		
		Promise<bool> Access();

		Promise<bool, int, List<QuestModel>> Init();
		
		void CompleteQuest( int questUid ); 
		void CancelQuest( int questUid ); 
		void CheckNotification( int questUid,int type,int index ); 
		void UpdateViewInfo( int questUid,int viewIndex,int titleIndex );
	}
} 

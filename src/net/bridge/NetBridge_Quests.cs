/*
 * Handles quest traffic. Init and Access return promises for their replies. QuestAdded is a signal
 * from a callback registered on first read and reused after that. The four quest actions go
 * through _send, so callers get no reply to wait on.
 */
using System.Collections.Generic;
using Brirerix.model.proxy.quests;
using Brirerix.net.requests.data_requests.quests;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
	public class NetBridge_Quests : NetBridge_Base, INetBridge_Quests
	{
		private SR_4702_NewQuestsGenerated _questAdded;

		public Promise<bool, int, List<QuestModel>> Init()
		{
			return _request(new SR_4700_NewQuestsInit()).COMPLETE;
		}

		public Promise<bool> Access()
		{
			return _request(new SR_4701_NewQuestsActivate()).COMPLETE;
		}

		public Signal<QuestModel> QuestAdded
		{
			get
			{
				if (_questAdded == null)
				{
					_questAdded = _registerCallback(new SR_4702_NewQuestsGenerated());
				}

				return _questAdded.COMPLETE;
			}
		}

		public void CompleteQuest(int questUid)
		{
			_send(new SR_4703_NewQuestsComplete(questUid));
		}

		public void CancelQuest(int questUid)
		{
			_send(new SR_4704_NewQuestsCancel(questUid));
		}

		public void CheckNotification(int questUid, int type, int index)
		{
			_send(new SR_4705_QuestCheckNotification(questUid, type, index));
		}

		/// <summary>
		/// Both indices are passed through unchanged with the quest uid, and no range check is done
		/// here.
		/// </summary>
		public void UpdateViewInfo(int questUid, int viewIndex, int titleIndex)
		{
			_send(new SR_4706_QuestUpdateViewInfo(questUid, viewIndex, titleIndex));
		}
	}
}

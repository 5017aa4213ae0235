/*
 * Reports whether the new-quests feature is active and, if it is, its activation timestamp and
 * quest list. _handle reads all three from the reply, and _handleComplete then passes them to
 * COMPLETE listeners. _handle must therefore run before _handleComplete. Each quest comes from a
 * QuestModelFactory created for that call.
 */
using System.Collections.Generic;
using Glib.socket;
using Brirerix.model.proxy.quests;
using org.osflash.signals;

namespace Brirerix.net.requests.data_requests.quests
{
    public class SR_4700_NewQuestsInit : SocketRequest_Adv
    {
        private bool _isActive;

        private int _timestampActivate;

        private List<QuestModel> _modules;

        public readonly Promise<bool, int, List<QuestModel>> COMPLETE = new Promise<bool, int, List<QuestModel>>();

        public SR_4700_NewQuestsInit() : base(4700)
        {
        }

        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_isActive, _timestampActivate, _modules);
        }

        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);
            QuestModelFactory questModelFactory = new QuestModelFactory();
            _isActive = receiveBuffer.ReadBoolean();
            // When the flag is false nothing more is read, so _timestampActivate stays 0 and
            // _modules stays null. Listeners then get (false, 0, null).
            if (!_isActive)
            {
                return;
            }
            _timestampActivate = receiveBuffer.ReadInt();
            _modules = new List<QuestModel>();
            for (int num = receiveBuffer.ReadByte(); num > 0; num--)
            {
                QuestModel item = questModelFactory.CreateQuestModelFromByteArray(receiveBuffer, false);
                _modules.Add(item);
            }
        }
    }
}

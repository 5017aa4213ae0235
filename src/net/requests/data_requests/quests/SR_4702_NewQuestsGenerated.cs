/*
 * Reads one QuestModel with QuestModelFactory and dispatches it through the COMPLETE signal. No
 * flag or count comes before it, so the whole payload is that one quest. The factory is called
 * with true here, where the init reply passes false.
 */
using Glib.socket;
using Brirerix.model.proxy.quests;
using org.osflash.signals;

namespace Brirerix.net.requests.data_requests.quests
{
    public class SR_4702_NewQuestsGenerated : SocketRequest_Callback
    {
        private QuestModel _model;

        public readonly Signal<QuestModel> COMPLETE = new Signal<QuestModel>();

        public SR_4702_NewQuestsGenerated() : base(4702)
        {
        }

        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_model);
        }

        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);
            QuestModelFactory questModelFactory = new QuestModelFactory();
            _model = questModelFactory.CreateQuestModelFromByteArray(receiveBuffer, true);
        }
    }
}

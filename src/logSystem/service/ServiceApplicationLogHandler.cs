/*
 * Bridges network and asset-loading signals into the log system and reacts to logged entries.
 * While started, it turns server errors, channel errors, channel closure, connection failures and
 * asset load errors into LogFacade calls. Each dispatched entry then returns through
 * onLogReceived, which either reloads the app or moves it to its error state. Start and Stop are
 * guarded by IsStarted, so subscriptions are added and removed once.
 */
using Brirerix.app;
using Brirerix.assets;
using Brirerix.logSystem.data;
using Brirerix.model.proxy.quests;
using Brirerix.net;
using Brirerix.statistic.core.data;
using Mivotix.Di;

namespace Brirerix.logSystem.service
{
    public class ServiceApplicationLogHandler
    {
        [Inject] public NetSignals NetSignals;
        [Inject] public IAssetsLoader AssetsManager;
        [Inject] public AppProxy AppProxy;
        [Inject] public LogFacade LogFacade;
        [Inject] public LogSignals Signals;
        [Inject] public QuestProxy QuestProxy;

        private bool IsStarted;

        public void Start()
        {
            if (IsStarted) return;
            IsStarted = true;

            NetSignals.SERVER_ERROR.add(onServerError);
            NetSignals.CHANNEL_ERROR.add(onChannelError);
            NetSignals.CHANNEL_CLOSED.add(onChannelClosed);
            NetSignals.ServerConnectionFail.add(onServerConnectionFailed);
            Signals.LogInvoked.add(onLogReceived);
            AssetsManager.ErrorSgn.add(onLoadErrored);
        }

        public void Stop()
        {
            if (!IsStarted) return;
            IsStarted = false;
            
            Signals.LogInvoked.remove(onLogReceived);
            NetSignals.SERVER_ERROR.remove(onServerError);
            NetSignals.CHANNEL_ERROR.remove(onChannelError);
            NetSignals.ServerConnectionFail.remove(onServerConnectionFailed);
            NetSignals.CHANNEL_CLOSED.remove(onChannelClosed);
            AssetsManager.ErrorSgn.remove(onLoadErrored);
        }
        

        private void onServerConnectionFailed(string threadKey, string hostName)
        {
            LogFacade.AppLog(ErrorCode.ServerConnectionFail, string.Format("{0} {1}", threadKey, hostName));
        }

        private void onLogReceived(StatLogInfo info)
        {
            // The reload check comes first, so an entry that qualifies for a silent reload does
            // not also put the app into the error state.
            if (AppProxy.NeedSilentReloadApp(info.Prefix, info.LogCode))
            {
                AppData.App.Reload();
            }
            else if (info.IsError())
            {
                AppData.Application.OnAppToErrorState();
            }
        }

        private void onLoadErrored(string bundleKey, string assetKey, string message)
        {
            // The logged text is "bundle.asset" followed by the loader's message on a new line,
            // sent as AppLog LoadAssetError, which CmdLogInvoker prints as a warning.
            message = string.Format("{0}.{1}\n{2}", bundleKey, assetKey, message);
            LogFacade.AppLog(ErrorCode.LoadAssetError, message);
        }

        private void onChannelClosed(string threadKey, string message)
        {    
            // Unlike onChannelError, this handler does not add the thread key to the message; both
            // use ChannelClose, so both show the disconnect window.
            LogFacade.AppError(ErrorCode.ChannelClose, message);
        }

        private void onChannelError(string threadKey, string message)
        {
            message = LogUtils.ThreadMessage(threadKey, message);
            
            LogFacade.AppError(ErrorCode.ChannelClose, message);
        }

        private void onServerError(string threadKey, int code, string message)
        {
            message = LogUtils.ThreadMessage(threadKey, message);
            // For server code 8328, the message is extended with each current quest and its tasks,
            // giving the quest uid, task key, type, and progress over count.
            if (code == 8328)
            {
                foreach (var queste in QuestProxy.CurrentQuests)
                {
                    message += $"Quest[uid={queste.Key},";
                    foreach (var task in queste.Value.Tasks)
                    {
                        message += $"Task[key={task.UniKey},type={task.Type},prog={task.Progress}/{task.Count}],";
                    }
                    message += $"],";
                }
            }
            LogFacade.ServerError(code, message);
        }
    }
}

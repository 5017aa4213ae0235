/*
 * Turns dispatched log entries into error windows. While started, it listens on
 * LogSignals.LogInvoked, picks a header and description by prefix and code, writes the entry's
 * code string into the description and asks ILogCommands to open the window. Start and Stop are
 * guarded by IsStarted, so repeated calls neither subscribe twice nor remove twice.
 */
using Brirerix.logSystem.commands;
using Brirerix.logSystem.data;
using Brirerix.model.proxy.localizeText;
using Brirerix.statistic.core.data;
using Mivotix.Di;

namespace Brirerix.logSystem.service
{
    public class ServiceAppLogView
    {
        /// <summary>
        /// These static texts are shared by every window, and showWindow sets their "error"
        /// parameter on each use, so they hold the code of the latest entry shown.
        /// </summary>
        public static TextData HeadDeafult = new TextData
        {
            TextLink = "WindowError.Header.Default"
        };

        public static TextData HeadAppUpdated = new TextData
        {
            TextLink = "WindowError.Header.AppUpdated"
        };

        public static TextData DescriptionDisconnect = new TextData
        {
            TextLink = "WindowError.Description.Disconnect"
        };

        public static TextData DescriptionDoubleLogin = new TextData
        {
            TextLink = "WindowError.Description.DoubleLogin"
        };

        public static TextData DescriptionAppUpdated = new TextData
        {
            TextLink = "WindowError.Description.AppUpdated"
        };

        [Inject]
        public LogSignals LogSignals;

        [Inject]
        public ILogCommands LogCommands;

        private bool IsStarted;

        public void Start()
        {
            if (IsStarted) return;
            IsStarted = true;
            LogSignals.LogInvoked.add(onLogReceived);
        }

        public void Stop()
        {
            if (!IsStarted) return;
            IsStarted = false;
            LogSignals.LogInvoked.remove(onLogReceived);
        }

        private void onLogReceived(StatLogInfo info)
        {
            switch (info.Prefix)
            {
                case BrirerixLogPrefix.AppError:
                    // Every AppError opens a window. ChannelClose, which covers both channel
                    // errors and closure, gets the disconnect text, and other codes get a freshly
                    // built generic error description.
                    if (info.LogCode == ErrorCode.ChannelClose)
                    {
                        showWindow(info, HeadDeafult, DescriptionDisconnect);
                    }
                    else
                    {
                        showWindow(info, HeadDeafult, new TextData
                        {
                            TextLink = "WindowError.Description.Error"
                        });
                    }
                    break;

                case BrirerixLogPrefix.ServerError:
                    // Every ServerError opens a window: DoubleLogin and AppUpdated have their own
                    // texts, and other codes get the generic one.
                    switch (info.LogCode)
                    {
                        case ErrorCode.DoubleLogin:
                            showWindow(info, HeadDeafult, DescriptionDoubleLogin);
                            break;
                        case ErrorCode.AppUpdated:
                            showWindow(info, HeadAppUpdated, DescriptionAppUpdated);
                            break;
                        default:
                            showWindow(info, HeadDeafult, new TextData
                            {
                                TextLink = "WindowError.Description.Error"
                            });
                            break;
                    }

                    break;

                case BrirerixLogPrefix.AppLog:
                    // AppLog entries open a window only for UncaughtError and only when both debug
                    // settings are on. The header is a literal text and the description is the raw
                    // message rather than a localization link. ServerLog and any other prefix are
                    // ignored.
                    if (Settings.IsDebugUid && Settings.ShowWindowInUnhandledException && info.LogCode == ErrorCode.UncaughtError)
                    {
                        showWindow(info, new TextData { Value = "Необработанное исключение" }, new TextData { Value = info.Message });
                    }
                    break;
            }
        }

        private void showWindow(StatLogInfo info, TextData head, TextData description)
        {
            description.SetInParam("error", info.LogCodeString);
            LogCommands.ShowWindow(head, description, info);
        }
    }
}

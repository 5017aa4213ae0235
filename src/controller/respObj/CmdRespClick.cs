/*
 * Turns a click on a respawning object into an action chosen by its state. While the object is
 * still running with time left on an existing timer, a skip popup opens; confirming it sends the
 * model to RespCmds.Skip. A completed object is harvested at once through RespCmds.Handle. Other
 * states, or a running object whose timer is missing or already at zero, ignore the click.
 */
using Glib.utils;
using Glib.utils.commands;
using Brirerix.controller.timers;
using Brirerix.gui.controls.skip;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.model.proxy.respObj;
using Brirerix.objects;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.controller.respObj {
    public class CmdRespClick : ICommand {
        [Inject] public UIDataUtils UIDataUtils;
        [Inject] public IUIRootManager ui;
        [Inject] public RespObjCmds RespCmds;
        [Inject] public TimersProxy TimersProxy;
        [Inject] public TimersProvider TimersProvider;
        
        private RespObjectModel _brirerixObjectModel;

        /// <summary>
        /// Init must run before execute; the model is cast with as, so anything that is not a
        /// RespObjectModel is stored as null.
        /// </summary>
        public CmdRespClick Init(BrirerixObjectModel model) {
            _brirerixObjectModel = model as RespObjectModel;
            return this;
        }

        public void execute() {
            if (_brirerixObjectModel.State == RespModuleConst.STATE_MANE) {
                if (TimersProxy.ContainsTimerModel(_brirerixObjectModel.TimerUid) &&
                    TimersProvider.GetTimeRemain(_brirerixObjectModel.TimerUid) > 0) {
                    var popupWnd = UIDataUtils.SkipRespPopupData();
                    var popupWndData = new SkipPopupObserver {
                        Header = _brirerixObjectModel.Info.NameLink,
                        Model = _brirerixObjectModel,
                        SkipId = (_brirerixObjectModel.Info.MainModuleInfo as RespObjectInfo).SkipId
                    };
                    // The callback keeps this command alive until the popup fires it.
                    popupWndData.SkipCallback.add(onSkip);
                    popupWnd.Data = popupWndData;
                    ui.Open(popupWnd);                      
                }
            } else if (_brirerixObjectModel.State == RespModuleConst.STATE_COMPLITE) {
                RespCmds.Handle(_brirerixObjectModel);
            }
        }

        private void onSkip() {
            RespCmds.Skip(_brirerixObjectModel);
        }
    }
}

/*
 * Opens the error window. It takes the UIRootData from UIDataUtils.ErrorWindowData, attaches an
 * ErrorWindowData holding the header, description and log entry given to Init, and asks the UI
 * root manager to open it.
 */
using Glib.utils.commands;
using Brirerix.gui.controls;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.model.proxy.localizeText;
using Brirerix.statistic.core.data;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.logSystem.commands
{
    public class CmdLogViewWindow : Command
    {
        [Inject] public IUIRootManager ui;
        [Inject] public UIDataUtils UIDataUtils;

        private TextData _description;
        private TextData _head;
        private StatLogInfo _info;


        /// <summary>
        /// Returns itself so that LogCommands can chain Init and execute.
        /// </summary>
        public CmdLogViewWindow Init(TextData head, TextData description, StatLogInfo info)
        {
            _info = info;
            _head = head;
            _description = description;
            return this;
        }

        public override void execute()
        {
            base.execute();

            UIRootData data = UIDataUtils.ErrorWindowData();
            data.Data = new ErrorWindowData
            {
                Header = _head,
                Description = _description,
                Info = _info
            };
            ui.Open(data);
        }
    }
}

/*
 * Builds the main menu after the background is ready. execute registers the main menu data,
 * creates a background mediator and asks UICmds to build it on the window layer. When the
 * background reports Inited, each registered root is initiated. Once every root has reported back,
 * the main menu opens and the command completes.
 */
using Glib.commands;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using System.Collections.Generic;
using Mivotix.Di;
using Brirerix.gui.controls.cmds;
using Brirerix.gui.controls;

namespace Brirerix.initApp
{
    public class CreateUI : ProgressCommand
    {
        // DI
        [Inject]
        public IUIRootManager UiRootManager;
        [Inject]
        public UIDataUtils UIDataUtils;
        [Inject]
        public IInjector Injector;
        [Inject]
        public UICmds UICmds;
        [Inject]
        public AppContext AppContext;

        private int _count = 0;
        private UIRootData _data;
        private BackgroundMediator _backgroundMng;

        private List<UIRootData> _list = new List<UIRootData>();

        public CreateUI()
        {
        }

        public override void execute()
        {
            base.execute();

            _data = UIDataUtils.MainMenuData();

            InitiateUI(_data);

            _backgroundMng = Injector.InstantiateUnmapped<BackgroundMediator>();
            _backgroundMng.Inited.addOnce(onBgInited);
            UICmds.InitUI(_backgroundMng, "ui", "Background1", AppContext.LayerManager.GetLayerTransform("window"));
        }

        private void onBgInited()
        {
            // With no registered roots, the menu opens straight away.
            if (_list.Count == 0)
            {
                complete();
                return;
            }
            else
            {
                foreach (UIRootData data in _list)
                {
                    UiRootManager.Initiate(data);
                }
            }
        }

        private void InitiateUI(UIRootData data)
        {
            // _count tracks the roots still pending. With one root it goes from 1 to 0 on its
            // Inited signal, and that triggers completion.
            _count++;
            data.Inited.addOnce(onInited);

            _list.Add(data);
        }

        void onInited(UIRootData data)
        {
            _count--;
            if (_count <= 0)
            {
                complete();
            }
        }

        void complete()
        {
            // The menu is opened before the command reports completion.
            UiRootManager.Open(_data);

            _execute_complete();
        }
    }
}

/*
 * Implements press-Escape-twice-to-quit. Init subscribes a per-tick check, and the first Escape
 * press starts a coroutine that watches for a second press for two seconds. A second press opens a
 * quit window whose action closes the network channel and runs the app-close command. If the time
 * runs out, the first press is forgotten. Destroy unsubscribes and stops the coroutine, so Init
 * must have run first.
 */
using Brirerix.controller;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.net;
using Mivotix.Di;
using UnityEngine;
using System.Collections;
using Glib.src.utils;
using Brirerix.Glib.utils;

namespace Brirerix.utils.coroutine
{
    public class WaitDoubleClick
    {
        [Inject]
        public UIDataUtils UIDataUtils;
        [Inject]
        public INetCmds NetCmds;
        [Inject]
        public IUIRootManager ui;

        private const float _settingTimerSecound = 2f;

        private UIRootData _data;

        private ITickDispatcher _tick;
        private bool _clickedBackBefore = false;

        private ICoroutineContainer _coroutineContainer;
        private Coroutine _coroutine;

        public void Init(
            ITickDispatcher tick,
            ICoroutineContainer coroutineContainer
        )
        {
            _coroutineContainer = coroutineContainer;

            _tick = tick;
            _tick.TICK.add(onTick);
        }

        private void onTick()
        {
            // _clickedBackBefore stops further presses from starting a second timer while one is
            // running.
            if (Input.GetKeyDown(KeyCode.Escape) && !_clickedBackBefore)
            {
                Debug.Log("Back Button pressed for the first time");
                _clickedBackBefore = true;
                _coroutine = _coroutineContainer.StartCoroutine(
                    QuitingTimer()
                );
            }
        }

        public void Destroy()
        {
            _tick.TICK.remove(onTick);
            if (_coroutine != null)
                _coroutineContainer.StopCoroutine(_coroutine);
        }

        private IEnumerator QuitingTimer()
        {
            // Waiting one frame first keeps the key-down that started the timer from counting as
            // the second press.
            yield return null;
            float counter = 0;

            while (counter < _settingTimerSecound)
            {
                // Summing Time.deltaTime measures the window in scaled game time.
                counter += Time.deltaTime;
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    Debug.Log(
                        "Back Button pressed for the second time. EXITING....."
                    );
                    ShowWindowAndClose();
                }
                yield return null;
            }
            Debug.Log(
                "Timer finished...Back Button was NOT pressed for the second time within: '"
                    + _settingTimerSecound
                    + "' seconds"
            );
            _clickedBackBefore = false;
        }

        private void ShowWindowAndClose()
        {
            // The window data and its close action are built once and reused on later opens.
            if(this._data == null)
            {
                _data = UIDataUtils.QuiteAppWindowData();

                System.Action action = () =>
                {
                    NetCmds.CloseChannel();
                    new CmdCloseApp().execute();
                };
                _data.Data = action;
            }
            ui.Open(_data);
        }
    }
}

/*
 * A debug helper placed in the scene. On Awake it takes its dependencies from the current inner
 * app's injector. Once initialization completes, and only when Settings.IsDebugUid is set, it
 * shows a debug button and loads a status bar. Its per-frame key handling opens the debug command
 * and changes the game's time scale.
 */
using System;
using Brirerix.assets;
using Brirerix.gui.debug;
using Mivotix.Di;
using UnityEngine;
using UnityEngine.UI;

namespace Brirerix.app.debug
{
    public class AppDebugBehavior : MonoBehaviour
    {
        [SerializeField] Button BtnDebug;
        [SerializeField] public Transform DebugParent;

        [Inject]
        public IAssetsLoader AssetsManager;

        [Inject]
        public AppSignals AppSignals;

        private void Awake()
        {
            // Awake throws unless the inner app has built its injector, so this component must
            // appear only after build() has started.
            if (AppData.Application.DI == null)
            {
                throw new Exception("AppDebugBehavior:AppData.Application.DI not configurated");
            }

            AppData.Application.DI.InjectInto(this);
            AppSignals.INIT_APP_COMPLETE.addOnce(onInitAppComplete);
        }

        private void onInitAppComplete()
        {
            if (Settings.IsDebugUid)
            {
                BtnDebug.gameObject.SetActive(true);

                AssetsManager.LoadAsset<GameObject>("ui_debug", "StatusBar", onDebugLoadComplete, null);
            }
        }

        private void onDebugLoadComplete()
        {
            GameObject.Instantiate(AssetsManager.GetAsset("ui_debug", "StatusBar"), DebugParent);
        }

        private void Update()
        {
            if (Settings.IsDebugUid)
            {
                if (Input.GetKeyDown("f1") || Input.GetKeyDown(KeyCode.BackQuote))
                {
                    var openDebug = AppData.Application.DI.GetInstance<CmdOpenDebug>();
                    openDebug.execute();
                }

                if (Input.GetKeyDown(KeyCode.KeypadMinus))
                {
                    // Each keypad minus press halves the scale and each keypad plus press doubles
                    // it, for example 1 → 0.5 → 0.25.
                    Time.timeScale *= 0.5f;
                }

                if (Input.GetKeyDown(KeyCode.KeypadPlus))
                {
                    Time.timeScale *= 2.0f;
                }

                // Pause toggles between 0 and 1 rather than restoring the earlier scale: at 0.5 it
                // goes to 0, then back to 1.
                if (Input.GetKeyDown(KeyCode.Pause))
                {
                    if (Math.Abs(Time.timeScale) > float.Epsilon)
                    {
                        Time.timeScale = 0;
                    }
                    else
                    {
                        Time.timeScale = 1;
                    }
                }
            }
        }
    }
}

/*
 * Gets an object's asset list from BrirerixObjectProvider, then loads it with one loader from the
 * builder and mirrors that loader's outcome. A null list fails with the object id in the message,
 * and an empty list completes without loading. Reset returns the loader to the builder.
 */
using Brirerix.assets;
using Brirerix.Glib.utils.commands;
using Brirerix.gui.utils;
using Brirerix.model.provider;
using Mivotix.Di;
using Hash = System.Collections.Hashtable;

namespace Brirerix.controller.utils
{
    /// <summary>
    /// Loads all view assets of one object id, as given by BrirerixObjectProvider.
    /// </summary>
    class CmdLoadBrirerixObjectView : AsyncCom
    {
        [Inject] public BrirerixObjectProvider BrirerixObjectProvider;

        private ProcessBuilder _builder;
        private int _objId;
        private IAsyncCom _com;
        public CmdLoadBrirerixObjectView()
        {
        }

        public CmdLoadBrirerixObjectView Init(ProcessBuilder builder, int objId)
        {
            _builder = builder;
            _objId = objId;
            return this;
        }

        protected override void execute()
        {
            System.Collections.Generic.List<AssetLink> assets = BrirerixObjectProvider.GetObjectAssets(_objId);
            if (assets == null)
            {
                // For example, id 42 yields the message "assets==null id=42".
                fail(string.Format("assets==null id={0}", _objId));
            }
            else
            {
                if (assets.Count == 0)
                {
                    complete();
                }
                else
                {
                    _com = _builder.GetAssetsLoader(assets);
                    _com.OnComplete.addOnce(OnLoaded);
                    _com.Execute();
                }
            }
        }
        private void OnLoaded(IAsyncCom obj)
        {
            // Only an explicit failure fails this command; any other finished state completes it.
            if (_com.IsFailed())
            {
                fail(_com.FailMessage);
            }
            else
            {
                complete();
            }
        }

        protected override void reset()
        {
            if (_com != null)
            {
                _builder.ResetProcess(_com);
                // Nulled so that a repeated reset does not return the same loader twice.
                _com = null;
            }
        }
    }
}

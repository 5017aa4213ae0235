/*
 * Base class for the per-module flag controllers. Subclasses decide in updateFlag whether an
 * object gets a flag and build its UI data in initRootData. This class keeps the registered
 * objects, the flag data per flagged object and a pool of released flag data for reuse. Init must
 * run once before objects are added: it calls the subclass init and subscribes to the visibility
 * signals. Flags open through UiRootManager only while FlagsProxy allows, and they are reopened or
 * closed as visibility changes.
 */
using System.Collections.Generic;
using Glib.utils;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;
using Brirerix.model.proxy;
using Mivotix.Di;

namespace Brirerix.controller.flags
{
    public abstract class FlagsController
    {
		[Inject]
        public IUIRootManager UiRootManager;

        [Inject]
        public UIDataUtils UIDataUtils;

        [Inject]
        public FlagsSignals FlagsSignals;

        [Inject]
        public FlagsProxy FlagsProxy;
        
        protected abstract void init();

        protected abstract void updateFlag(BrirerixObjectModel model);

        protected abstract UIRootData initRootData(UIFlagData.FlagKeys key);

        /// <summary>
        /// Objects registered through AddObject; addFlag and removeFlag ignore models that are not
        /// in this map.
        /// </summary>
        protected Dictionary<BrirerixObjectModel, BrirerixObjectMediator> _mediators = new Dictionary<BrirerixObjectModel, BrirerixObjectMediator>();
        
        /// <summary>
        /// Flag data for objects that currently have a flag.
        /// </summary>
        private Dictionary<BrirerixObjectModel, UIFlagData> _ui = new Dictionary<BrirerixObjectModel, UIFlagData>();
        /// <summary>
        /// Flag data released by removeFlag, which addFlag reuses before allocating new data.
        /// </summary>
        private List<UIFlagData> _pull = new List<UIFlagData>();

        public void Init()
        {
            init();
            FlagsSignals.ChangeVisible.add(changeVisible);
            FlagsSignals.ChangeVisibleForObject.add(changeVisibleForObject);
        }

        /// <summary>
        /// Linear search of the registered objects; returns null if none has the uid.
        /// </summary>
        protected BrirerixObjectModel GetObjectByUid(int objectUid)
        {
            foreach (var model in _mediators.Keys)
            {
                if (model.Uid == objectUid)
                {
                    return model;
                }
            }

            return null;
        }

        private void changeVisibleForObject(BrirerixObjectModel objectModel)
        {
            // Objects without a flag are ignored.
            var flagData = _ui.Get(objectModel);
            if (flagData == null)
            {
                return;
            }

            if (FlagsProxy.IsObjectFlagVisible(objectModel))
            {
                UiRootManager.Open(flagData.CurrentData);
            }
            else
            {
                UiRootManager.Close(flagData.CurrentData.UniKey);
            }
        }

        private void changeVisible()
        {
            // Visibility is checked per object, so one global signal can open some flags and close
            // others.
            foreach (var flagModel in _ui)
            {
                if (FlagsProxy.IsObjectFlagVisible(flagModel.Key))
                {
                    UiRootManager.Open(flagModel.Value.CurrentData);
                }
                else
                {
                    UiRootManager.Close(flagModel.Value.CurrentData.UniKey);
                }
            }
        }

        public void AddObject(BrirerixObjectModel model, BrirerixObjectMediator mediator)
        {
            // Replaces any mediator already stored for the model, then lets the subclass decide on
            // the flag.
            _mediators[model] = mediator;
            updateFlag(model);
        }

        public void RemoveObject(BrirerixObjectModel model)
        {
            // The flag is removed before unregistering, because removeFlag ignores unregistered
            // models.
            removeFlag(model);
            _mediators.Remove(model);
        }

        protected void addFlag(BrirerixObjectModel model, UIFlagData.FlagKeys key = UIFlagData.FlagKeys.Default)
        {
            if (model == null)
            {
                return;
            }
            
            if (!_mediators.ContainsKey(model))
            {
                return;
            }

            UIFlagData ui = null;
            // Data comes from the object's existing entry, then from the front of the pool, and
            // only otherwise is it newly created.
            if (_ui.ContainsKey(model))
            {
                ui = _ui[model];
            } else if (_pull.Count > 0)
            {
                ui = _pull[0];
                _pull.RemoveAt(0);
                _ui[model] = ui;
            }
            else
            {
                ui = new UIFlagData();
                _ui[model] = ui;
            }

            // On a key change, the flag currently shown is closed before Current is reassigned.
            if (ui.Current != key && ui.CurrentData != null)
            {
                UiRootManager.Close(ui.CurrentData.UniKey);
            }
            
            ui.Current = key;

            // Root data is built once per key and kept in this flag data, so pooled data can still
            // hold root data built for an earlier object.
            if (ui.CurrentData == null)
            {
                ui.UiRootDatas[key] = initRootData(key);
            }
            
            // Data is re-pointed at the model each time, which lets pooled flag data serve a
            // different object.
            ui.CurrentData.Data = model;
            
            // While flags are hidden, the data is prepared but not opened; a later visibility
            // signal can open it.
            if (FlagsProxy.Visible)
            {
                UiRootManager.Open(ui.CurrentData);
            }
        }

        protected void removeFlag(BrirerixObjectModel model)
        {
            if (model == null)
            {
                return;
            }
            
            if (!_mediators.ContainsKey(model))
            {
                return;
            }
            
            if (!_ui.ContainsKey(model))
            {
                return;
            }

            var ui = _ui[model];
            // The entry moves to the pool along with its root data, so addFlag can reuse it.
            _ui.Remove(model);
            _pull.Add(ui);
            if (ui.CurrentData != null)
            {
                UiRootManager.Close(ui.CurrentData.UniKey);
            }
        }
    }
}

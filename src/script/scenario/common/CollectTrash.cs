/*
 * Guides the player to clear one trash object, repeating while it exists, is valid and unlocked,
 * and the real store can cover its TrashInfo input items. The constructor chooses the pickout art
 * from the object's groups. Execute makes objects of that type always interactive and disables
 * move mode under the process Id until destroy. In default mode, each round waits for the trash
 * window to open, then for harvest start or the window closing; in other modes, it waits for the
 * object's removal or a return to Main mode.
 */
using System.Collections;
using System.Collections.Generic;
using Brirerix.confs;
using Brirerix.gameModes;
using Brirerix.gameModes.cmds;
using Brirerix.gameObjs.trash;
using Brirerix.gui;
using Brirerix.gui.controls;
using Brirerix.gui.core;
using Brirerix.inputs;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;
using Brirerix.script.v2;
using Mivotix.Di;

namespace Brirerix.script.scenario.common
{
    public class CollectTrash : AsyncProccess
    {
        [Inject] public ProccessBuilder b;
        [Inject] public GuiSignals GuiSignals;
        [Inject] public GameModeSignals GameModeSignals;
        [Inject] public IGameModeManager GameModeManager;
        [Inject] public GameModeCmds GameModeCmds;
        [Inject] public IGameWorldInteractive GameWorldInteractive;
        [Inject] public ResourceProxy ResourceProxy;

        private BrirerixObjectMediator _trash;
        private string _pickoutAsset;
        private readonly Dictionary<int, string> _assets;

        /// <summary>
        /// The trash must be non-null here, because its groups are read right away. Groups are
        /// scanned in order and the first one that is Tree, Stone or Swamp wins, so [Stone, Tree]
        /// gives DNDTrashStone; with no match, the plain DND asset stays.
        /// </summary>
        public CollectTrash(BrirerixObjectMediator trash)
        {
            _pickoutAsset = PickoutClickProvider.DND;
            _assets = new Dictionary<int, string>
            {
                {TrashType.Tree, PickoutClickProvider.DNDTrashTree},
                {TrashType.Stone, PickoutClickProvider.DNDTrashStone},
                {TrashType.Swamp, PickoutClickProvider.DNDTrashSwamp}
            };
            _trash = trash;
            foreach (var a in _trash.ObjectModel.Info.Groups)
            {
                if (_assets.ContainsKey(a))
                {
                    _pickoutAsset = _assets[a];
                    break;
                }
            }
        }
        
        public override IEnumerator Execute()
        {
            // Matches by Info.Id, so every object of this trash type is interactive, not only this
            // instance.
            GameWorldInteractive.AddAlwaysInteractiveObjectsFilter(
                Id, 
                s => s.Info.Id == _trash.ObjectModel.Info.Id);
            GameModeCmds.SetMoveModeEnabled(false, Id);
            yield return Process();
        }

        private IEnumerator Process()
        {
            if (_trash != null && _trash.HasValidObjectModel && !_trash.ObjectModel.IsLocked)
            {
                var items = _trash.ObjectModel.Info.GetModuleInfo<TrashInfo>().Input;
                // Completes instead of prompting when the store can't cover the input items.
                if (!ResourceProxy.RealStore.check(items))
                {
                    Complete("complete");
                    yield break;   
                }
                var pp = new ParallelProccess();
                if (GameModeManager.IsDefault)
                {
                    yield return b.Build(ObjectPickoutFacade.WaitUiStartOpen(_trash, UIKeys.WindowTrash));
                    yield return b.Build(new PUIRootRealOpened(UIKeys.WindowTrash));
                    pp.Proccesses.Add("TrashHarvestStarted", UIPickoutFacade.WaitTrashHarvestStart(GameModeSignals, _trash, _pickoutAsset));
                    pp.Proccesses.Add("PopupClosed", new PSgnListener<UIRootData>
                    {
                        Sgn = GuiSignals.UIRootRealClose,
                        checkFunc = s => s.UniKey == UIKeys.WindowTrash
                    });
                }
                else
                {
                    pp.Proccesses.Add("TrashRemoved", ObjectPickoutFacade.WaitRemove(_trash));
                    pp.Proccesses.Add("GameModeChanged", new PSgnListener<GameModeId>
                    {
                        Sgn = GameModeSignals.GameModeChange,
                        checkFunc = m =>
                        {
                            return m == GameModeId.Main;
                        }
                    });
                }
                yield return b.Build(pp);
                // Runs again after each wait, so a removed, invalid or locked object, or a store
                // that can no longer pay, ends the loop at the checks above.
                yield return Process();
            }
            else
            {
                Complete("complete");
            }
        }
        
        protected override void destroy()
        {
            GameWorldInteractive?.RemoveAlwaysInteractiveObjectsFilter(Id);
            GameModeCmds?.SetMoveModeEnabled(true, Id);
            base.destroy();
        }
    }
}

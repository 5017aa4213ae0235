/*
 * Keeps prompting the player to harvest plants of one object id until the current location holds
 * none that lacks a "Harvest" lock key. Execute makes every object with that id always interactive
 * and turns move mode off, both registered under the process Id and undone in destroy. Process
 * finds a plant and, in default mode, waits through the harvest popup. In any other mode, it waits
 * for the target to be replaced by the empty plant id or for the mode to return to Main. After
 * each wait Process runs again, so only a failed lookup completes the process.
 */
using System.Collections;
using Brirerix.confs;
using Brirerix.gameModes;
using Brirerix.gameModes.cmds;
using Brirerix.gui;
using Brirerix.gui.controls;
using Brirerix.gui.core;
using Brirerix.inputs;
using Brirerix.locations;
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;
using Brirerix.script.v2;
using Mivotix.Di;

namespace Brirerix.script.scenario.common
{
    public class CollectPlantWhilePlantExist : AsyncProccess
    {
        [Inject] public ProccessBuilder b;
        [Inject] public GuiSignals GuiSignals;
        [Inject] public GameModeSignals GameModeSignals;
        [Inject] public IGameModeManager GameModeManager;
        [Inject] public GameModeCmds GameModeCmds;
        [Inject] public IGameWorldInteractive GameWorldInteractive;
        [Inject] public ILocationModule LocationModule;
        [Inject] public BrirerixObjectSignals BrirerixObjectSignals;
        [Inject] public UIRootMngProxy UIRootMngProxy;

        private int _fullPlantId;
        private int _emptyPlantId;
        private BrirerixObjectMediator _targetPlant;

        /// <summary>
        /// fullPlantId is the object searched for and waited on; emptyPlantId is used only to
        /// recognise the replacement in collectPlants.
        /// </summary>
        public CollectPlantWhilePlantExist(int fullPlantId, int emptyPlantId)
        {
            _emptyPlantId = emptyPlantId;
            _fullPlantId = fullPlantId;
        }
        
        public override IEnumerator Execute()
        {
            GameWorldInteractive.AddAlwaysInteractiveObjectsFilter(
                Id, 
                s => s.Info.Id == _fullPlantId);
            GameModeCmds.SetMoveModeEnabled(false, Id);
            yield return Process();
        }

        private IEnumerator Process()
        {
            var plant = LocationModule.Current.GetObjectById(_fullPlantId, model =>
            {
                return !model.ContainsLockKey("Harvest");
            });
            if (plant != null)
            {
                // A cached target is kept while its model stays valid, so it may be a different
                // plant from the one just found.
                if (_targetPlant == null || !_targetPlant.HasValidObjectModel)
                {
                    _targetPlant = LocationModule.Current.GetMediator(plant.Uid);
                }
                if (GameModeManager.IsDefault)
                {
                    yield return switchToHarvestMode();
                }
                else
                {
                    yield return collectPlants();
                }
            }
            else
            {
                Complete("complete");
            }
        }

        private IEnumerator switchToHarvestMode()
        {
            ParallelProccess pp = new ParallelProccess();
            yield return b.Build(ObjectPickoutFacade.WaitUiStartOpen(_targetPlant, "HarvestPopup"));
            yield return b.Build(new PUIRootRealOpened("HarvestPopup"));
            var win = UIRootMngProxy.GetMediator("HarvestPopup") as UiHarvestPopup;
            if (win == null) yield break;

            // Retargets to the plant the popup was opened for, since the filter lets the player
            // tap any plant with this id.
            _targetPlant = LocationModule.Current.GetMediator(win.Data.Uid);
            pp.Proccesses.Add("HarvestStarted", UIPickoutFacade.WaitHarvestStart(GameModeSignals, _targetPlant));
            // The check reads _targetPlant when the signal arrives, so it follows the retargeted
            // plant.
            pp.Proccesses.Add("ObjectChanged", new PSgnListener<int>
            {
                Sgn = BrirerixObjectSignals.EndUseBrirerixObject,
                checkFunc = i => i == _targetPlant.ObjectModel.Uid
            });
            pp.Proccesses.Add("PopupClosed", new PSgnListener<UIRootData>
            {
                Sgn = GuiSignals.UIRootRealClose,
                checkFunc = s => s.UniKey == "HarvestPopup"
            });
            yield return b.Build(pp);
            // Each round nests another coroutine, so the chain grows by one level per harvest
            // round.
            yield return Process();
        }

        private IEnumerator collectPlants()
        {
            ParallelProccess pp = new ParallelProccess();
            pp.Proccesses.Add("PlantCollected", ObjectPickoutFacade.WaitReplace(_targetPlant, _emptyPlantId));
            pp.Proccesses.Add("GameModeChanged", new PSgnListener<GameModeId>
            {
                Sgn = GameModeSignals.GameModeChange,
                checkFunc = m =>
                {
                    return m == GameModeId.Main;
                }
            });
            yield return b.Build(pp);
            yield return Process();
        }

        protected override void destroy()
        {
            GameWorldInteractive?.RemoveAlwaysInteractiveObjectsFilter(Id);
            GameModeCmds?.SetMoveModeEnabled(true, Id);
            base.destroy();
        }
    }
}

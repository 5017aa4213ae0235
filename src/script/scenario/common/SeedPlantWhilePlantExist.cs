/*
 * Repeats seeding for as long as an object with the empty-plant id and no "Seed" lock key exists
 * in the current location. Execute keeps objects with that id always interactive and disables move
 * mode under this process's Id; destroy undoes both. Process picks a branch by game mode. In
 * default mode, SwitchToSeedMode waits on the crop window. Otherwise, SeedPlants waits for the
 * replacement or for a return to Main mode. Both branches call Process again, so it completes only
 * when no matching object is left.
 */
using System.Collections;
using System.Collections.Generic;
using Brirerix.gameModes.cmds;
using Brirerix.gameModes;
using Brirerix.gui;
using Brirerix.gui.controls.crops;
using Brirerix.gui.core;
using Brirerix.inputs;
using Brirerix.locations;
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;
using Brirerix.script.proccess.ui;
using Brirerix.script.v2;
using Mivotix.Di;

namespace Brirerix.script.scenario.common
{
	public class SeedPlantWhilePlantExist : AsyncProccess
	{
		[Inject]
		public ProccessBuilder b;

		[Inject]
		public ILocationModule LocationModule;

		[Inject]
		public IGameModeManager GameModeManager;

		[Inject]
		public GameModeSignals GameModeSignals;

		[Inject]
		public GameModeCmds GameModeCmds;

		[Inject]
		public IGameWorldInteractive GameWorldInteractive;

		[Inject]
		public BrirerixObjectSignals BrirerixObjectSignals;

		[Inject]
		public GuiSignals GuiSignals;

		[Inject]
		public UIRootMngProxy UIRootMngProxy;

		private int _emptyPlantId;
		private int _plantId;
		private int _elementId;
		private BrirerixObjectMediator _targetPlant;
		private string _pickoutAsset = "PickoutDND";

		/// <summary>
		/// Maps element ids to drag pickout assets; ids that are not listed keep "PickoutDND".
		/// </summary>
		private readonly Dictionary<int, string> _assets = new Dictionary<int, string>
			{
				{21, "PickoutDNDSeedCorn"},
				{20, "PickoutDNDSeedWheat"},
				{19, "PickoutDNDSeedApple"},
			};

		public SeedPlantWhilePlantExist(int emptyPlantId, int plantId, int elementId)
		{
			_plantId = plantId;
			_emptyPlantId = emptyPlantId;
			_elementId = elementId;
			// For example, elementId 20 selects "PickoutDNDSeedWheat", while elementId 5 keeps the
			// default asset.
			if (_assets.ContainsKey(_elementId))
			{
				_pickoutAsset = _assets[_elementId];
			}
		}

		public override IEnumerator Execute()
		{
			GameWorldInteractive.AddAlwaysInteractiveObjectsFilter(Id, s => s.Info.Id == _emptyPlantId);
			GameModeCmds.SetMoveModeEnabled(false, Id);
			// Process is yielded as a nested enumerator rather than built as a separate process.
			yield return Process();
		}

		private IEnumerator Process()
		{
			//выбор не прорастрешей грядки
			var plant = LocationModule.Current.GetObjectById(_emptyPlantId, model => !model.ContainsLockKey("Seed"));
			if (plant != null)
			{
				// The cached mediator is kept while it is valid and is replaced only when it is
				// missing or invalid, so it can differ from the plant just found.
				if (_targetPlant  == null || !_targetPlant.HasValidObjectModel) 
					_targetPlant = LocationModule.Current.GetMediator(plant.Uid);
				if (GameModeManager.IsDefault)
				{
					yield return SwitchToSeedMode();
				}
				else
				{
					
					yield return SeedPlants();
				}
			}
			else
			{
				Complete("complete");
			}
		}

		private IEnumerator SwitchToSeedMode()
		{
			var pp = new ParallelProccess();

			// false is passed because Execute has already set the interactive filter and disabled
			// move mode.
			yield return b.Build(ObjectPickoutFacade.WaitUiStartOpen(_targetPlant, "CropWindow", false));
			yield return b.Build(new PUIRootRealOpened("CropWindow"));
			var window = UIRootMngProxy.GetMediator("CropWindow") as UiWindowCrops;
			// If the window is not a UiWindowCrops, the coroutine ends without completing.
			if (window == null) yield break;
			// The target switches to the object the opened window refers to, which may not be the
			// one that was highlighted.
			_targetPlant = LocationModule.Current.GetMediator(window.Data.Uid);
			
			pp.Proccesses.Add("SeedStarted", UIPickoutFacade.WaitSeedStart(GameModeSignals, _targetPlant, _elementId, _pickoutAsset));

			pp.Proccesses.Add("ObjectChanged", new PSgnListener<int>
			{
				Sgn = BrirerixObjectSignals.EndUseBrirerixObject,
				checkFunc = i => i == _targetPlant.ObjectModel.Uid
			});

			pp.Proccesses.Add("WindowClosed", new PSgnListener<UIRootData>
			{
				Sgn = GuiSignals.UIRootRealClose,
				checkFunc = s => s.UniKey == "CropWindow"
			});
			// The wait ends with whichever comes first: seeding starting, use of the target
			// ending, or the crop window closing.
			yield return b.Build(pp);

			// Each round nests one more enumerator, until no object matching the filter remains.
			yield return Process();
		}

		private IEnumerator SeedPlants()
		{
			var pp = new ParallelProccess();
			pp.Proccesses.Add("PlantSeeded", ObjectPickoutFacade.WaitReplace(_targetPlant, _plantId, false));

			pp.Proccesses.Add("GameModeChanged", new PSgnListener<GameModeId>()
			{
				Sgn = GameModeSignals.GameModeChange,
				checkFunc = m => m == GameModeId.Main
			});
			// The round ends when the target is replaced by an object with _plantId, or when the
			// game mode changes to Main.
			yield return b.Build(pp);

			yield return Process();
		}

		protected override void destroy()
		{
			if (GameWorldInteractive != null)
			{
				GameWorldInteractive.RemoveAlwaysInteractiveObjectsFilter(Id);
			}
			
			if (GameModeCmds != null)
			{
				GameModeCmds.SetMoveModeEnabled(true, Id);
			}

			base.destroy();
		}
	}
}

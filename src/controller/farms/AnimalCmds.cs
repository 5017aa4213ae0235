using Brirerix.gameModes;
using UnityEngine;
using Mivotix.Di;
using Brirerix.objects;
using Brirerix.controller.utils;
using Brirerix.model.proxy.farms;
using Brirerix.controller.app;
using Brirerix.controller.recipes;
using Brirerix.controller.drop;
using Brirerix.controller.storage;
using Brirerix.gui.controls.hints;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.objects.cmds;
using Brirerix.net;
using Brirerix.net.bridge;
using Brirerix.locations;
using Brirerix.items;
using Brirerix.model.proxy.localizeText;
using Brirerix.inputs;
using Brirerix.controller.serverSynchronizer;
using Brirerix.controller.sound;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.gameObjs;
using Brirerix.modules.resource;
using Brirerix.model.proxy.recipes;
using Brirerix.modules.storage.model;

namespace Brirerix.controller.farms
{
    /// <summary>
    /// Facade over the animal commands: each method resolves a fresh command from the injector,
    /// initialises it and runs it at once, so callers never hold command state between calls.
    /// </summary>
    public class AnimalCmds
    {
        [Inject]
        public IInjector Injector;

        //===============shop part
        public void ShowWindow(FarmObjectModel farmModule)
        {
            Injector.GetInstance<CmdShowAnimalWindow>()
               .Init(farmModule)
               .execute();
        }
        public void BuyAnimal(int farmUid, RectTransform dropTransform)
        {
            Injector.GetInstance<CmdBuyAnimal>()
               .Init(farmUid,dropTransform)
               .execute();
        }
        public void Feed(AnimalObjectModel animalObjectModel, RectTransform dropTransform)
        {
            Injector.GetInstance<CmdAnimalFeed>()
               .Init(animalObjectModel, dropTransform)
               .execute();
        }            
        /// <summary>
        /// Hands the feed drag over to the UI interaction game mode; feeding then happens per touch
        /// through Feed, one animal at a time.
        /// </summary>
        public void StartFeedMode(FarmObjectModel farmObjectModel,DndNode<AnimalObjectModel>[] animalViewNodes, int pointerId)
        {
            Injector.GetInstance<CmdStartAnimalFeedMode>()
               .Init(farmObjectModel, animalViewNodes, pointerId)
               .execute();
        }            
        public void Skip(AnimalObjectModel animalObjectModel, RectTransform dropTransform)
        {
            Injector.GetInstance<CmdAnimalSkip>()
               .Init(animalObjectModel, dropTransform)
               .execute();
        }
        /// <summary>
        /// Resolves and runs CmdStartAnimalHarvestMode with the target animal, the animal view
        /// nodes and the pointer id.
        /// </summary>
        public void StartHarvestMode(AnimalObjectModel targetAnimal, DndNode<AnimalObjectModel>[] animalViewNodes,
            int pointerId)
        {
            Injector.GetInstance<CmdStartAnimalHarvestMode>()
               .Init(targetAnimal,animalViewNodes, pointerId)
               .execute();
        }
        public void Harvest(AnimalObjectModel animalObjectModel, RectTransform dropTransform)
        {
            Injector.GetInstance<CmdAnimalHarvest>()
               .Init(animalObjectModel, dropTransform)
               .execute();
        }            
        /// <summary>
        /// Either marks a ready animal COMPLETE or registers it as waiting on its recipe timer;
        /// called after feeding and after a server time correction.
        /// </summary>
        public void AddTimeHandler(AnimalObjectModel animalObjectModel)
        {
            Injector.GetInstance<CmdAddAnimalTimeHandler>()
               .Init(animalObjectModel)
               .execute();
        }        
        /// <summary>
        /// Asks the server for the real remaining time once the local timer has run out; does
        /// nothing while time is still left.
        /// </summary>
        public void ActualTime(AnimalObjectModel animalObjectModel)
        {
            Injector.GetInstance<CmdAnimalActualTime>()
               .Init(animalObjectModel)
               .execute();
        }
    }
}

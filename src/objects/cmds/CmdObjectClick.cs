/*
 * Sends a click on a placed object to the command for that kind of object. Init takes either a
 * mediator or a model; given a model, it looks up the mediator by uid. execute needs a mediator
 * with a valid model and focuses mediators that support focus. It then walks an if/else chain in
 * which the first match wins: the academy box id, box ids, the academy module ids, and then module
 * ids compared to constants or plain numbers. A module that matches no branch gets nothing beyond
 * the focus.
 */
using Glib.utils.commands;
using Brirerix.objects.brirerixObject.view;
using Brirerix.confs;
using Brirerix.model.proxy;
using Brirerix.controller.storage;
using Brirerix.model.provider;
using Brirerix.model.proxy.plant;
using Brirerix.controller.plants;
using Brirerix.controller.crafting;
using Brirerix.controller.balancer;
using Brirerix.controller.orders;
using Brirerix.model.proxy.farms;
using Brirerix.controller.farms;
using Brirerix.model.proxy.parallel;
using Brirerix.controller.box;
using Brirerix.model.proxy.craft;
using Brirerix.controller.serialCrafting;
using Brirerix.controller.respObj;
using Brirerix.model.proxy.respObj;
using Brirerix.controller.trash;
using Brirerix.controller.parallel;
using Brirerix.controller.academy;
using Brirerix.gui.core;
using Mivotix.Di;

namespace Brirerix.objects.cmds  
{
    public class CmdObjectClick : ICommand
    {
        BrirerixObjectModel _objectModel;
        BrirerixObjectMediator _objectMediator;

        #region injects/
        [Inject]
        public CraftingCmds craftingCmds;

        [Inject]
        public ISerialCraftingCmds SerialCraftingCmds;

        [Inject]
        public ParalCraftCmds paralCraftCmds;

        [Inject]
        public PlantCmds plantCmds;

        [Inject]
        public AnimalCmds AnimalCmds;

        [Inject]
        public OrderCommands OrderCommands;

        [Inject]
        public StorageCmds StorageCmds;

        [Inject]
        public UIUtils UIUtils;

        [Inject]
        public TrashCmds TrashCmds;

        [Inject]
        public RespObjCmds RespObj;

        [Inject]
        public IBalancerCmds BalancerCmds;

        [Inject]
        public BoxProxy BoxProxy;

        [Inject]
        public IBoxCmds BoxCmds;

        [Inject]
        public IAcademyCmds AcademyCmds;

        [Inject]
        public AcademyProxy AcademyProxy;

        [Inject]
        public BrirerixObjectProvider BrirerixObjectProvider;

        #endregion
		
        public CmdObjectClick Init(BrirerixObjectMediator objectMediator)
        {
            _objectMediator = objectMediator;
            _objectModel = _objectMediator.ObjectModel;

            return this;
        }

        /// <summary>
        /// If the provider gives no mediator for the uid, execute later returns without doing
        /// anything.
        /// </summary>
        public CmdObjectClick Init(BrirerixObjectModel objectModel)
        {
            _objectMediator = BrirerixObjectProvider.GetMediator(objectModel.Uid);
            _objectModel = objectModel;

            return this;
        }

        public void execute()
        {
            // Nothing happens without a mediator or when its model is not valid.
            if (_objectMediator == null || !_objectMediator.HasValidObjectModel)
            {
                return;
            }

            if (_objectMediator is FocusableBrirerixObjectMediator)
            {
                (_objectMediator as FocusableBrirerixObjectMediator).FocusOn_Handler();
            }
            // The info-id checks come before any module check, so a matching object takes these
            // paths even if its module would match a later branch.
            if (AcademyProxy.BoxMediatorId == _objectModel.Info.Id)
            {
                AcademyCmds.AcademyBoxClick();
            }
            else if (BoxProxy.IsBoxMediator(_objectModel.Info.Id))
            {
                BoxCmds.ShowUI();
            }
            else if (_objectModel.Info.MainModuleInfo.ModuleId == ModuleId.ACADEMY
                || _objectModel.Info.MainModuleInfo.ModuleId == ModuleId.ACADEMY_MAIN)
            {
                AcademyCmds.AcademyClick();
            }
            else if (_objectModel.Info.MainModuleInfo.ModuleId.id == 23) {
                BalancerCmds.BalancerClick();
            }
            else if (_objectModel.Info.MainModuleInfo.ModuleId.id == 55)
            {
                SerialCraftingCmds.Click(_objectModel as SerialCraftObjectModel);
            }
            else if (_objectModel.Info.MainModuleInfo.ModuleId.id == 54)
            {
                paralCraftCmds.ShowWindow(_objectModel as ParalCraftObjectModel);
            }
            else if (_objectModel.Info.MainModuleInfo.ModuleId.id == 16)
            {
                plantCmds.FieldClick(_objectModel as FieldObjectModel);
            }
            else if (_objectModel.Info.MainModuleInfo.ModuleId.id == 17)
            {
                plantCmds.PlantClick(_objectModel as PlantObjectModel);
            }
            else if (_objectModel.Info.MainModuleInfo.ModuleId.id == 12)
            {
                AnimalCmds.ShowWindow(_objectModel as FarmObjectModel);
            }
            else if (_objectModel.Info.MainModuleInfo.ModuleId.id == ModuleId.DESK_ORDER.id)
            {
                OrderCommands.OpenDesk(_objectMediator);
            }
            else if (_objectModel.Info.MainModuleInfo.ModuleId.id == ModuleId.STORAGE.id)
            {
                // The storage id comes from the main module info cast to StorageModuleInfo, not
                // from the model.
                StorageCmds.OpenStorage(((_objectModel.Info.MainModuleInfo as Brirerix.gameObjs.storage.StorageModuleInfo).Id));
            }
            else if (_objectModel.Info.MainModuleInfo.ModuleId.id == 5)
            {
                TrashCmds.Click(_objectModel, true);
            }
            else if (_objectModel.Info.MainModuleInfo.ModuleId.id == 7)
            {
                RespObj.Click(_objectModel as RespObjectModel);
            }
        }
    }
}

/*
 * Runs the module-specific setup for a loaded object. execute reads the object's main module.
 * Serial crafting goes to ISerialCraftingCmds. The other listed modules map to a command type that
 * is created through the injector, given the model and executed. Any other module is left as it
 * is.
 */
using System;
using System.Collections.Generic;
using Glib.utils;
using Glib.utils.commands;
using Brirerix.confs;
using Brirerix.controller.serialCrafting;
using Mivotix.Di;

namespace Brirerix.objects.cmds
{
    public class CmdInitObject : CmdInitObjectBase
    {
        /// <summary>
        /// Static, and refilled by every constructor; the same keys are rewritten with the same
        /// types.
        /// </summary>
        private static Dictionary<string, Type> _typeMap = new Dictionary<string, Type>();

        [Inject]
        public IInjector Injector;
        
        [Inject]
        public ISerialCraftingCmds CraftingCmds;

        public CmdInitObject()
        {
            _typeMap[ModuleId.ANIMAL.key] = typeof(CmdInitObjectAnimal);
            _typeMap[ModuleId.PLANT.key] = typeof(CmdInitObjectPlant);
            _typeMap[ModuleId.CRAFT.key] = typeof(CmdInitObjectCraft);
            _typeMap[ModuleId.RESPAWN_OBJECT.key] = typeof(CmdInitObjectResp);
            _typeMap[ModuleId.FARM.key] = typeof(CmdInitObjectFarm);
        }

        public override void execute()
        {
            var moduleId = ObjectModel.Info.MainModuleInfo.ModuleId;

            if (moduleId == ModuleId.SERIAL_CRAFT)
            {
                CraftingCmds.Init(ObjectModel);
                return;
            }
            
            Type type = _typeMap.Get(moduleId.key);
            
            // Modules with no mapped type, and types that don't implement ICmdInitObjectBase, are
            // skipped without error.
            if (type == null) return;
            
            var cmd = Injector.GetInstance(type) as ICmdInitObjectBase;
            if (cmd == null) return;
            
            cmd.Init(ObjectModel);
            cmd.execute();
        }
    }
}

/*
 * Front end for trash actions. Each method resolves a command from the injector, initialises it
 * with the arguments and executes it at once. Harvest defaults useMod to true, and Click defaults
 * usePopup to true.
 */
using Mivotix.Di;
using UnityEngine;
using UnityEngine.EventSystems;
using Brirerix.controller.trash;
using Brirerix.objects;
using Brirerix.objects.cmds;
using Brirerix.items;

namespace Brirerix.controller.trash
{
    public class TrashCmds
    {
        [Inject]
        public IInjector Injector;

        public void StartTrashMode(BrirerixObjectModel targetObject, ItemPoint inputItem, PointerEventData pointerEventData, RectTransform imageTransform)
        {
            Injector.GetInstance<CmdStartTrashMode>().Init(targetObject, inputItem, pointerEventData, imageTransform).execute();
        }

        public void Harvest(BrirerixObjectModel objectModel, bool useMod = true)
        {
            Injector.GetInstance<CmdTrashHarvest>().Init(objectModel, useMod).execute();
        }

        public void Click(BrirerixObjectModel objectModel, bool usePopup = true)
        {
            Injector.GetInstance<CmdTrashClick>().Init(objectModel, usePopup).execute();
        }
    }
}

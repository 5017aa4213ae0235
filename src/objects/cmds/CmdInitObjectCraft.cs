/*
 * Resumes a crafting object according to its craft state. A waiting object starts crafting only if
 * one of its slots is waiting. For a working object, the current task is looked up, and its
 * recipe's state decides whether to resume the timer, finish the task or start crafting again.
 * Other craft states are left untouched.
 */
using System;
using Glib.utils.commands;
using Brirerix.controller.crafting;
using Brirerix.model.proxy;
using Brirerix.model.proxy.craft;
using Brirerix.model.proxy.recipes;
using Mivotix.Di;

namespace Brirerix.objects.cmds
{
    public class CmdInitObjectCraft : ICmdInitObjectBase
    {
        [Inject]
        public CraftingCmds CraftingCmds;

        [Inject]
        public RecipesProxy RecipesProxy;
        
        private CraftObjectModel _craft;

        public CmdInitObjectCraft()
        {
        }

        public ICommand Init(BrirerixObjectModel objectModel)
        {
            _craft = objectModel as CraftObjectModel;
            return this;
        }

        public void execute()
        {
            switch (_craft.CraftState)
            {
                case CraftStates.WAIT:
                    if (_craft.HasSlotByState(CraftSlotStates.Wait))
                    {
                        CraftingCmds.StartCraft(_craft);
                    }
                    break;

                case CraftStates.WORK:
                    var task = _craft.GetProccesTask();

                    // A working object with no process task, or a task whose recipe uid isn't in
                    // RecipesProxy, throws.
                    if (task == null)
                        throw new Exception(string.Format("ProccesTask not found. _craft.id=:{0} _craft.uid=:{1}",
                            _craft.CraftInfo.ObjectId, _craft.Uid));

                    var recipeUid = task.RecipeUid;
                    var recipeModel = RecipesProxy.GetRecipeModel(recipeUid);

                    if (recipeModel == null)
                        throw new Exception(String.Format("recipeModel not found. recipeUid:{0}", recipeUid));

                    // Recipe state 1 resumes the timer, 2 finishes the task with false passed to
                    // FinishTask, and 0 starts crafting again; any other value throws.
                    switch (recipeModel.State)
                    {
                        case 1:
                            CraftingCmds.AddTimeHandler(_craft);
                            break;
                        case 2:
						    CraftingCmds.FinishTask(_craft, false);
                            break;
                        case 0:
							CraftingCmds.StartCraft(_craft);
                            break;
                        default:
                            throw new Exception("unknown recipe state " + recipeModel.State);
                    }
                    break;
            }
        }
    }
}

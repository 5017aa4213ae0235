/*
 * Replays recipe completion for timers and drops waiting entries for removed objects. Activate
 * subscribes to timer completion and object removal, then scans RecipesProxy for timers that
 * already finished and runs the same completion handler on them. The handler maps a timer uid to
 * its recipe model. It acts only when that recipe still has a waiting object, and then passes both
 * to RecipesCmds.CompleteRecipeHandle.
 */
using System.Collections.Generic;
using Glib.utils;
using Brirerix.controller.timers;
using Brirerix.model.proxy;
using Brirerix.objects;
using Mivotix.Di;

namespace Brirerix.controller.recipes {
    public class RecipeService {
        [Inject] public TimerSignals TimerSignals;
        [Inject] public BrirerixObjectSignals BrirerixObjectSignals;
        [Inject] public RecipesCmds RecipesCmds;
        [Inject] public RecipesProxy RecipesProxy;
        [Inject] public TimersProxy TimersProxy;

        /// <summary>
        /// Call once at startup: the subscriptions come first so timers finishing after the scan
        /// are still caught.
        /// </summary>
        public void Activate() {
            TimerSignals.TimerCompleted.add(timerCompleted);
            BrirerixObjectSignals.OnRemoved.add(onObjectRemoved);

            // Completed keys are gathered before any handler runs, so changes the handlers make to
            // RecipeModelsByTimer cannot disturb the enumeration.
            var timers = new List<int>();
            foreach (var recipeModelPair in RecipesProxy.RecipeModelsByTimer) {
                var timerModel = TimersProxy.GetTimerModel(recipeModelPair.Key, false);
                if (timerModel != null && timerModel.IsComplete) {
                    timers.Add(recipeModelPair.Key);
                }
            }

            foreach (var timer in timers) {
                timerCompleted(timer);
            }
        }

        private void onObjectRemoved(objects.BrirerixObjectModel model) {
            if (RecipesProxy.ContainsWaiting(model)) {
                RecipesCmds.RemoveWaiting(model);
            }
        }

        private void timerCompleted(int timerUid) {
            var model = RecipesProxy.RecipeModelsByTimer.Get(timerUid);
            if (model == null) {
                return;
            }

            // A recipe with no waiting object has nothing to complete, so a repeated or late
            // completion is ignored.
            if (!RecipesProxy.ContainsWaiting(model.Uid)) {
                return;
            }

            RecipesCmds.CompleteRecipeHandle(RecipesProxy.GetWaitObject(model.Uid), model);
        }
    }
}

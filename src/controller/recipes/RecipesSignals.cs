/*
 * Declares the recipe events: two promises for init and activation and six signals that each carry
 * an int.
 */
using org.osflash.signals;

namespace Brirerix.controller.recipes {
    public class RecipesSignals {
        public readonly Promise Inited        = new Promise();
        public readonly Promise Activated     = new Promise();
        public readonly Signal<int> AddRecipe     = new Signal<int>();
        public readonly Signal<int> StartRecipe   = new Signal<int>();
        public readonly Signal<int> RemoveRecipe  = new Signal<int>();
        public readonly Signal<int> CollectRecipe = new Signal<int>();
        public readonly Signal<int> CompleteRecipe= new Signal<int>();
        public readonly Signal<int> ActualRecipe  = new Signal<int>();
    }
}

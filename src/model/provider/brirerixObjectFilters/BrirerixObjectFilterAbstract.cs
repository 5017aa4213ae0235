/*
 * Base for object filters. GetCost returns the filter's Cost when the subclass's IsValide accepts
 * the model and -1 otherwise; -1 is also the default value of Cost.
 */
namespace Brirerix.model.provider.brirerixObjectFilters
{
    using global::Brirerix.objects;
    using System.Runtime.CompilerServices;

    public abstract class BrirerixObjectFilterAbstract
    {
        public int Cost = -1;

        public int GetCost(BrirerixObjectModel brirerixObjectModel)
        {
            if (IsValide(brirerixObjectModel)) {
                return Cost;
            }
            return -1;
        }

        protected abstract bool IsValide(BrirerixObjectModel brirerixObjectModel);
    }
}

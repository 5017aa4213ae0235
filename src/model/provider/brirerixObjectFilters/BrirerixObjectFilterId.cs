/*
 * Matches any object whose `Id` equals `ObjectId`; the model passed in must not be null.
 */
using Brirerix.objects;

namespace Brirerix.model.provider.brirerixObjectFilters
{
    public class BrirerixObjectFilterId : BrirerixObjectFilterAbstract
    {
        public int ObjectId;

        protected override bool IsValide(BrirerixObjectModel brirerixObjectModel)
        {
            return brirerixObjectModel.Id == ObjectId;
        }
    }
}

/*
 * Matches objects whose modificator info targets `TargetId`; a null model, info or modificator
 * info gives false.
 */
using Brirerix.objects;

namespace Brirerix.model.provider.brirerixObjectFilters
{
    public class BrirerixObjectFilterModificator : BrirerixObjectFilterAbstract
    {
        public int TargetId;

        protected override bool IsValide(BrirerixObjectModel brirerixObjectModel)
        {
            var modCfg = brirerixObjectModel?.Info?.ModificatorInfo;
            return modCfg != null && modCfg.modificationObjectId == TargetId;
        }
    }
}

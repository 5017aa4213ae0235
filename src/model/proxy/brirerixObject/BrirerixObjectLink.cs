/*
 * Value type pairing an object model with an integer cost.
 */
using Brirerix.objects;

namespace Brirerix.model.proxy.brirerixObject
{
    public struct BrirerixObjectLink
    {
        public BrirerixObjectModel BrirerixObjectModel;
        public int Cost;
    }
}

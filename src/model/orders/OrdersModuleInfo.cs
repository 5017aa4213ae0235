/*
 * Plain data for the orders module: its id and activation trigger.
 */
namespace Brirerix.model.orders
{
    using global::Brirerix.confs;
    using System.Runtime.CompilerServices;

    public class OrdersModuleInfo
    {
        public int id;
        public TriggerInfo activate;
    }
}

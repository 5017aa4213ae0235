/*
 * A mutable pair of module id and skin id, stored by Opt_Balancer under its moduleId.
 */
namespace Brirerix.modules.profileOptions
{
    public class Opt_BalancerSkinData
    {
        public int moduleId;
        public int skinId;

        public Opt_BalancerSkinData(int moduleId, int skinId)
        {
            this.moduleId = moduleId;
            this.skinId = skinId;
        }
    }
}

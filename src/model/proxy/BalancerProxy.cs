/*
 * Stores balancer models and configuration infos by id, along with a flag, and exposes a default
 * info.
 */
using System.Collections.Generic;
using System.Linq;
using Brirerix.confs.balancer;
using Brirerix.model.balancer;
using Brirerix.objects;
using Glib.utils;

namespace Brirerix.model.proxy
{
    public class BalancerProxy
    {
        public Dictionary<int, BalancerModel> Models = new Dictionary<int, BalancerModel>();
        public Dictionary<int, BalancerInfo> Infos = new Dictionary<int, BalancerInfo>();
        public bool GetNewOrder = false;

        public BalancerInfo Info 
        { 
            get 
            { 
                // Returns the first entry in the dictionary's enumeration, or null while no info
                // is loaded.
                return Infos.Count > 0 ? Infos.First().Value : null; 
            } 
        }

        public virtual BalancerInfo GetBalancerInfo(int id)
        {
            return Infos.Get(id);
        }
    }
}

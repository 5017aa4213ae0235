/*
 * Reads the current user's balancer, looked up in BalancerProxy.Models by the user's Gid. It
 * answers whether the balancer is active, whether its order can be completed from real resources,
 * and which final awards are still unreceived.
 */
namespace Brirerix.model.provider
{
    using global::Glib.utils;
    using global::Brirerix.model.balancer;
    using global::Brirerix.model.proxy;
    using global::Brirerix.userData;
    using System;
    using System.Collections.Generic;
    using Mivotix.Di;

    public class BalancerProvider
    {
        [Inject]
        public BalancerProxy BalancerProxy;
        [Inject]
        public UserProxy UserProxy;
        [Inject]
        public ResourceProxy ResourceProxy;

        public BalancerModel GetUserBalancer()
        {
            return BalancerProxy.Models.Get<Int32, BalancerModel>(UserProxy.Gid);
        }

        public bool IsActive()
        {
            // Fetches the balancer twice; the first fetch guards against a null entry.
            return GetUserBalancer() != null && GetUserBalancer().IsActive;
        }

        public bool CanComplete()
        {
            if (!IsActive()) {
                return false;
            }

            // Completion needs the InOrder state and enough items in RealStore to cover the
            // order's needs.
            var userBalancer = GetUserBalancer();
            return userBalancer.State == BalancerStates.InOrder && ResourceProxy.RealStore.check(userBalancer.Order.NeedItems);
        }

        public List<Brirerix.items.ItemPoint> GetFinalAward()
        {
            if (!IsActive()) {
                return null;
            }

            var userBalanser = GetUserBalancer();
            if (userBalanser == null) {
                return null;
            }

            if (!userBalanser.HasFinalAwards) {
                return null;
            }

            // Takes the first item of each unreceived award, so when all awards have been received
            // the result is an empty list rather than null.
            var result = new List<Brirerix.items.ItemPoint>();
            foreach (var award in userBalanser.FinalAwards) {
                if (!award.IsReceived) {
                    result.Add(award.FirstItem);
                }
            }
            return result;
        }
    }
}

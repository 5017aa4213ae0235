/*
 * Lets offers compete for named sale groups by priority. On start, the offer is rejected and stops
 * itself if any of its groups is held with an equal or higher priority. Otherwise it stops every
 * current holder of its groups and writes itself into each group as a priority item. Stop clears
 * only the group entries that still point at this PaymentUid.
 */
#region Using Directives

using System;
using System.Collections.Generic;

using Glib.utils;

using Brirerix.controller.pay;
using Brirerix.model.proxy;
using Brirerix.model.proxy.payment;
using Brirerix.model.saleBeh;
using Brirerix.net.bridge;
using Brirerix.utils;


using Mivotix.Di;

using UnityEngine;

#endregion

namespace Brirerix.controller.saleBeh
{
    public class SaleBehaviorDisplaceGroup : SaleBehaviorBase
    {
        #region Injections

        [Inject]
        public PayProxy PayProxy;

        [Inject]
        public PayCmds PayCmds;

        #endregion

        #region Init

        public SaleBehaviorDisplaceGroup(Int32 paymentUid, model.saleBeh.SaleBehInfoBase info) : base(paymentUid, info)
        { }

        #endregion

        #region Start

        protected override void _start()
        {
            base._start();

            if (isValideAction())
            {
                // Displaced offers are stopped before this one registers. removeFromGroups deletes
                // only the entries held by the offer that stops.
                stopAllByGroup();
                addToGroups();
            }
            else
            {
                // A rejected offer stops itself without touching PayProxy.SaleGroups.
                PayCmds.StopAction(PaymentUid);
            }
        }

        private void addToGroups()
        {
            for (Int32 i = 0; i < targetInfo.Groups.Count; i++)
            {
                var group = targetInfo.Groups[i];
                var priorityItem = new SalePriorityItem();
                priorityItem.PaymentUid = PaymentUid;
                priorityItem.Priority = group.Priority;

                // The indexer overwrites any entry already in the group, so each group keeps a
                // single holder.
                PayProxy.SaleGroups[group.Group] = priorityItem;
            }
        }

        private void removeFromGroups()
        {
            for (Int32 i = 0; i < targetInfo.Groups.Count; i++)
            {
                var group = targetInfo.Groups[i];
                var priorityItem = PayProxy.SaleGroups.Get(group.Group);
                // The PaymentUid check keeps this offer from deleting an entry that a
                // higher-priority offer wrote after displacing it.
                if (priorityItem != null && priorityItem.PaymentUid == PaymentUid)
                {
                    PayProxy.SaleGroups.Remove(group.Group);
                }
            }
        }

        private void stopAllByGroup()
        {
            for (Int32 i = 0; i < targetInfo.Groups.Count; i++)
            {
                var group = targetInfo.Groups[i];
                var priorityItem = PayProxy.SaleGroups.Get(group.Group);
                if (priorityItem != null)
                {
                    // A group held by the same PaymentUid under two groups is stopped once per
                    // group entry.
                    PayCmds.StopAction(priorityItem.PaymentUid);
                }
            }
        }

        private Boolean isValideAction()
        {
            for (Int32 i = 0; i < targetInfo.Groups.Count; i++)
            {
                var group = targetInfo.Groups[i];
                var priorityItem = PayProxy.SaleGroups.Get(group.Group);
                if (priorityItem != null)
                {
                    // The comparison is strict in the newcomer's favour. If the holder has
                    // priority 5, a newcomer with 5 is rejected and one with 6 displaces it.
                    if (priorityItem.Priority >= group.Priority)
                        return false;
                }
            }

            return true;
        }

        #endregion

        #region Stop

        protected override void _stop()
        {
            removeFromGroups();

            base._stop();
        }

        #endregion

        #region Props

        /// <summary>
        /// Info must be a SaleBehInfoGroup, because `as` yields null otherwise and every group loop
        /// depends on it.
        /// </summary>
        protected SaleBehInfoGroup targetInfo => Info as SaleBehInfoGroup;

        #endregion
    }
}

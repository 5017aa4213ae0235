/*
 * Connects label features to the network in two ways. Five properties expose server callbacks:
 * each registers its callback object through _registerCallback on first read, stores it in its own
 * field and returns its COMPLETE Signal, so one registration serves all later readers. The request
 * methods build one request per call and return the promise from _request. Four of them return the
 * untyped COMPLETE_BASE, which carries no value, and the rest return typed COMPLETE promises.
 */
using System.Collections.Generic;
using org.osflash.signals;
using Brirerix.model.account;
using Brirerix.modules.labels.data;
using Brirerix.net.sock;
using Brirerix.net.sock.requests.data_request.labels;

namespace Brirerix.net.bridge
{
    public class NetBridge_Labels : NetBridge_Base, INetBridge_Labels
    {
        /// <summary>
        /// Each of these fields stays null until its property is first read, then holds the
        /// registered callback and is not replaced afterwards in this class.
        /// </summary>
        private SR_2505_LabelHelpedClb _helpedClb;
        private SR_2510_LabelSetClb _setClb;
        private SR_2511_LabelDeclineClb _declineClb;
        private SR_2512_LabelRemoveClb _removeClb;
        private SR_2513_LabelHandledClb _handledClb;

        public Signal<int, int, int> HandledClb
        {
            get
            {
                // The null check makes registration happen once; making a new object on each read
                // would split subscribers across separate Signal instances.
                if (_handledClb == null)
                {
                    _handledClb = _registerCallback(new SR_2513_LabelHandledClb());
                }

                return _handledClb.COMPLETE;
            }
        }

        public Signal<int, int> RemoveClb
        {
            get
            {
                if (_removeClb == null)
                {
                    _removeClb = _registerCallback(new SR_2512_LabelRemoveClb());
                }

                return _removeClb.COMPLETE;
            }
        }

        public Signal<int, int> DeclineClb
        {
            get
            {
                if (_declineClb == null)
                {
                    _declineClb = _registerCallback(new SR_2511_LabelDeclineClb());
                }

                return _declineClb.COMPLETE;
            }
        }

        /// <summary>
        /// This Signal's second value is a LabelStateInfo_Base rather than an int, unlike the other
        /// label callbacks here.
        /// </summary>
        public Signal<int, LabelStateInfo_Base> LabelSetClb
        {
            get
            {
                if (_setClb == null)
                {
                    _setClb = _registerCallback(new SR_2510_LabelSetClb());
                }

                return _setClb.COMPLETE;
            }
        }

        public Signal<int, int> HelpedClb
        {
            get
            {
                if (_helpedClb == null)
                {
                    _helpedClb = _registerCallback(new SR_2505_LabelHelpedClb());
                }

                return _helpedClb.COMPLETE;
            }
        }

        public Promise<LabelsStateInfo> Init()
        {
            var request = _request<SR_2500_LabelsInit>(new SR_2500_LabelsInit());
            return request.COMPLETE;
        }

        public Promise<bool> Activate()
        {
            var request = _request<SR_2501_LabelsActivate>(new SR_2501_LabelsActivate());
            return request.COMPLETE;
        }

        public Promise<bool> ControlActivate(int labelType)
        {
            var request = _request<SR_2502_LabelControlActivate>(new SR_2502_LabelControlActivate(labelType));
            return request.COMPLETE;
        }

        public Promise<ByteArray> GetPlayerLabels(List<int> gids)
        {
            // For the given gid list the promise yields a raw ByteArray, not parsed label models.
            var request = _request<SR_2503_GetLabelsPlayerInfo>(new SR_2503_GetLabelsPlayerInfo(gids));
            return request.COMPLETE;
        }

        public Promise<int> Help(int gid, int labelId)
        {
            var request = _request<SR_2504_LabelHelp>(new SR_2504_LabelHelp(gid, labelId));
            return request.COMPLETE;
        }

        public Promise HelpAccept(int labelId)
        {
            var request = _request<SR_2506_LabelHelpAccept>(new SR_2506_LabelHelpAccept(labelId));
            // The return type is the untyped Promise, so COMPLETE_BASE is returned and listeners
            // get no value.
            return request.COMPLETE_BASE;
        }

        public Promise LabelClose(int labelId, bool thanks)
        {
            // The thanks flag is forwarded with the label id; the reply carries no value.
            var request = _request<SR_2507_LabelClose>(new SR_2507_LabelClose(labelId, thanks));
            return request.COMPLETE_BASE;
        }

        public Promise UserAddSubscription(int gid)
        {
            // Adding and removing a subscription both take only a gid and return untyped promises.
            var request = _request<SR_2508_UserAddSub>(new SR_2508_UserAddSub(gid));
            return request.COMPLETE_BASE;
        }

        public Promise UserRemoveSubscription(int gid)
        {
            var request = _request<SR_2509_UserRemoveSub>(new SR_2509_UserRemoveSub(gid));
            return request.COMPLETE_BASE;
        }

        public Promise<int> LabelSet_Balancer(int balancerId, int slotIndex)
        {
            // Both LabelSet methods pass a slot index and return an int through COMPLETE.
            var request = _request<SR_2520_LabelSet_Balancer>(new SR_2520_LabelSet_Balancer(balancerId, slotIndex));
            return request.COMPLETE;
        }

        public Promise<int> LabelSet_Party(int slotIndex)
        {
            var request = _request<SR_2521_LabelSet_Party>(new SR_2521_LabelSet_Party(slotIndex));
            return request.COMPLETE;
        }
    }
}

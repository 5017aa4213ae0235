/*
 * Handles a request to open a map area, set in areaInfo before execute. It counts how many regions
 * under the area's RegionKey are open, uses that count to pick the next region info, and checks
 * the conditions of the area's region link and then of that region; a failing group goes to
 * _showAnons, otherwise _showOpenRegion runs. _accept charges the region cost and asks the server
 * to open the area, _onOpenedRegion opens it in the location and requests a "terra" posting, and
 * onPostingReceived handles that posting after a delay.
 */
using System;
using System.Collections.Generic;
using Brirerix.model.provider;
using Brirerix.conditions;
using Brirerix.modules.resource;
using Glib.cmds;
using Glib.utils.commands;
using Brirerix.confs.map;
using Brirerix.gameObjs;
using Brirerix.modules.posting;
using Brirerix.modules.posting.cmd;
using Brirerix.net.bridge;
using Mivotix.Di;
using Brirerix.modules.modificator.mainMod;

namespace Brirerix.locations.cmds
{
    public class ComOpenTerra : Command
    {
        [Inject]
        public MapAreaInfoManager areaInfoManager;

        [Inject]
        public ILocationModule LocationModule;

        [Inject]
        public IResourceCmds ResourceCmds;

        [Inject]
        public INetBridge_Locations srv;

        [Inject]
        public IMainModMng mainMod;

        [Inject]
        public IInjector injector;

        [Inject]
        public PostingModuleModel post_model;

        [Inject]
        public PostingModule post;

        [Inject]
        public ILocationCmds LocationCmds;

        [Inject]
        public MapAreaProvider MapAreaProvider;

        public MapAreaInfo areaInfo;

        private MapRegionInfo _regionInfo;

        private MapRegionLink _regionLink;

        /// <summary>
        /// Returns the ids under region_key that the current areas report as opened; a null or
        /// empty id list gives an empty result.
        /// </summary>
        private List<int> _getOpenedRegions(string region_key)
        {
            List<int> result = new List<int>();
            List<int> regions = areaInfoManager.GetRegionIdsByKey(region_key);
            if (regions != null && regions.Count > 0)
            {
                foreach (int id in regions)
                {
                    if (MapAreaProvider.CurrentAreas.IsAreaOpened(id))
                    {
                        result.Add(id);
                    }
                }
            }
            return result;
        }

        public override void execute()
        {
            base.execute();

            if (areaInfoManager.GetRegionsInfo(areaInfo.RegionKey) == null) return;
            // The opened count picks the next region: with two of the key's regions open,
            // getItem(2) is asked for.
            int next = _getOpenedRegions(areaInfo.RegionKey).Count;
            this._regionInfo = areaInfoManager.GetRegionsInfo(areaInfo.RegionKey).getItem(next);
            this._regionLink = areaInfoManager.RegionLinks[areaInfo.Id];
            if (this._regionInfo == null) return;
            // Link conditions are checked first, so when both groups fail _showAnons gets the
            // link's.
            if (_regionLink?.conditions != null && !_regionLink.conditions.isTrue)
            {
                this._showAnons(_regionLink.conditions);
                return;
            }
            if (_regionInfo.conditions != null && !_regionInfo.conditions.isTrue)
            {
                _showAnons(_regionInfo.conditions);
                return;
            }
            this._showOpenRegion();
        }

        private void _showOpenRegion()
        {
            if (!areaInfoManager.HasUIRegionInfo(areaInfo.Id))
            {
                return;
            }
            
        }

        private void _showAnons(ConditionsGroup conditions)
        {
            if (!areaInfoManager.HasUIRegionInfo(areaInfo.Id)) return;
            
        }

        private void _onWindowClosed()
        {
        }

        private void _onWindowOpened()
        {

        }

        private void _onOpenBtnClicked()
        {
        }

        private void _accept()
        {
            // The task key "ComOpenTerra" and loading key "openTerra" are removed again in
            // _onOpenedRegion.
            this.mainMod.addTask(true, "ComOpenTerra");
            if (this._regionInfo.cost != null && this._regionInfo.cost.Count > 0)
            {
                this.ResourceCmds.Process(this._regionInfo.cost, true, true);
            }
            this.mainMod.showLoading("openTerra", false);
            // opening
            this.srv.OpenBlocks(areaInfo.Id).addOnce(this._onOpenedRegion);
        }

        private void _onOpenedRegion(List<StateModel> objects)
        {
            this.mainMod.hideLoading("openTerra");
            this.mainMod.removeTask("ComOpenTerra");

            // The area is looked up in the current areas; if that collection is null, OpenArea
            // gets null.
            LocationCmds.OpenArea(MapAreaProvider.CurrentAreas?.GetAreaById(areaInfo.Id), objects);

            this.post_model.POSTING_RECEIVED.addOnce(this.onPostingReceived);
            CmdPostingRequest cmd = this.injector.GetInstance(typeof(CmdPostingRequest)) as CmdPostingRequest;
            cmd.uid = this._posting_uid();
            cmd.type = "terra";
            cmd.execute();
        }

        /// <summary>
        /// Posting uid built from the area id, e.g. id 7 gives "terra.7".
        /// </summary>
        private string _posting_uid()
        {
            return "terra." + this.areaInfo.Id;
        }

        private void onPostingReceived(string uid)
        {
            ComOpenTerra.PostHandler request = new ComOpenTerra.PostHandler();
            request.uid = uid;
            request.post = this.post;
            request.com = (this.injector.GetInstance(typeof(ComDelay)) as ComDelay);
            request.Handle();
        }

        /// <summary>
        /// Runs a ComDelay of 4.5 and, when it finishes, has the posting module handle the stored
        /// uid with both flags true.
        /// </summary>
        private class PostHandler
        {
            public string uid;

            public PostingModule post;

            public ComDelay com;

            public void Handle()
            {
                this.com.delay = 4.5;
                // The finish handler is added before execute so a delay that ends during execute
                // is not missed.
                this.com.finish.addOnce(new Action(this._handle_posting));
                this.com.execute();
            }

            private void _handle_posting()
            {
                this.post.handle(this.uid, true, true);
            }
        }
    }
}

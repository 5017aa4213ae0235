/*
 * Represents one map region. Init stores its MapAreaInfo, SetupView asks the asset loader for the
 * prefab named "region_" plus the area id, and the Load callback instantiates it under the world
 * layer, collects its leaf renderers and registers an IsoObject with the iso scene. As that
 * IsoObject's target, the area receives UpdateIsoSortingOrder, which numbers its renderers from a
 * shared counter. The opened state is a plain flag that SetOpened sets and nothing here clears.
 */
using System.Collections.Generic;
using Brirerix.confs.map;
using Brirerix.gui.utils;
using Brirerix.iso;
using Brirerix.utils;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.locations
{
    public class MapArea : IIsoTarget
    {
        [Inject] public AppContext AppContext;
        [Inject] public assets.IAssetsLoader AssetsManager;

        private MapAreaInfo _info;
        private bool _isOpened;
        private GameObject _view;
        private IsoObject _isoObject;
        private List<Renderer> _renderers = new List<Renderer>(32);

        public void Init(MapAreaInfo info)
        {
            _info = info;
        }

        public int Id => _info.Id;
        public MapAreaInfo Info => _info;
        public bool IsOpened => _isOpened;

        public GameObject View => _view;

        public IsoObject IsoObject => _isoObject;

        public void SetOpened()
        {
            _isOpened = true;
        }

        /// <summary>
        /// Init must run first, because the asset name is built from _info.Id; the view only
        /// appears once the loader later invokes Load.
        /// </summary>
        public void SetupView()
        {
            AssetsManager.LoadAsset<GameObject>(
                BundleVariants.GetBundleNameWithVariant("fon"),
                "region_" + _info.Id, Load, null);
        }

        private void Load()
        {
            GameObject prefab = AssetsManager.GetAsset<GameObject>(
                BundleVariants.GetBundleNameWithVariant("fon"),
                "region_" + _info.Id);

            // A missing prefab leaves View and IsoObject null, and no error is raised here.
            if (prefab == null) return;

            _view = Object.Instantiate(prefab);

            BuildRenderersList(View);

            View.transform.parent = AppContext.WorldLayer.transform;
            View.transform.localPosition = GameGrid.IsoCellToMapCoors(100, 100);
            
            _isoObject = new IsoObject();
            IsoObject.SetBounds(_info.Bounds);
            IsoObject.IsoTarget = this;
            AppContext.IsoScene.AddChild(IsoObject);
        }

        /// <summary>
        /// Only childless objects contribute, so a Renderer on an object that has children is never
        /// collected.
        /// </summary>
        private void BuildRenderersList(GameObject obj)
        {
            int childCount = obj.transform.childCount;
            if (childCount == 0)
            {
                Renderer rend = obj.GetComponent<Renderer>();
                if (rend != null)
                    _renderers.Add(rend);
                return;
            }

            for (int i = 0; i < childCount; i++)
                BuildRenderersList(obj.transform.GetChild(i).gameObject);
        }

        public void UpdateIsoSortingOrder(IntObject order)
        {
            // The shared counter is pre-incremented for each renderer: starting from order.value
            // 10 with three renderers, they get 11, 12 and 13, and the counter is left at 13 for
            // the next target.
            for (int i = 0, icount = _renderers.Count; i < icount; i += 1)
                _renderers[i].sortingOrder = order.value += 1;
        }

        public void DisposeView()
        {
        }
    }
}

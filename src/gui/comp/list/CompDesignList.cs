/*
 * Shows list data on a fixed set of renderer objects assigned in the inspector rather than created
 * at runtime. Awake wires each renderer's ListViewItem to the base list's click and down handlers,
 * using the renderer's position as its index. updateData fills renderers in order and hides those
 * without data. Data beyond the renderer count is not shown: with 3 renderers and 5 items, items 3
 * and 4 are skipped; with 2 items, renderer 2 is hidden.
 */
using System;
using System.Collections.Generic;
using Brirerix.gui.core;
using Brirerix.gui.controls.lists;
using UnityEngine;
using UnityEngine.EventSystems;
using Brirerix.unityExt;

namespace Brirerix.gui.comp.list
{
   
    [Obsolete]
    public class CompDesignList : CompAbstractList
    {
        [SerializeField] public List<GameObject> Renderers = new();

        

        private void Awake()
        {
            for (var i = 0; i < Renderers.Count; ++i)
            {
                clickSubscribe(Renderers[i], i);
            }
        }

        public override void Validate()
        {
            base.Validate();

            if (Renderers == null)
            {
                UIComp.PrintAssert("Renderers", gameObject, this);
            }

            // The pattern fails for a null or empty list, so a null list triggers both assertions.
            if (Renderers is not { Count: > 0 } || Renderers[0] == null)
            {
                UIComp.PrintAssert("Renderer[0]", gameObject, this);
            }
        }

        protected override void updateData()
        {
            var dataSource = DataSource;
            if (dataSource != null)
            {
                //First update all that can be (to maintain correct order without multiple destroy instantiate)
                for (var i = 0; i < dataSource.Count; ++i)
                {
                    if (Renderers.Count <= i) continue;
                    var renderer = Renderers[i];
                    renderer.SetActive(true);
                    // With no Control the renderer is activated but receives no data.
                    Control?.SetData(renderer, dataSource[i]);
                }

                //Then process other
                for (var i = dataSource.Count; i < Renderers.Count; ++i)
                {
                    Renderers[i].SetActive(false);
                }
            }
            else
            {
                for (var i = 0; i < Renderers.Count; ++i)
                {
                    Renderers[i].SetActive(false);
                }
            }
        }

        private void clickSubscribe(GameObject renderer, int index)
        {
            var listItem = renderer.GetComponent<UIWidgets.ListViewItem>();
            if (listItem == null)
            {
                // Every renderer must carry a ListViewItem, otherwise Awake throws and later
                // renderers are not subscribed.
                throw new Exception("ListViewItem not found in " + renderer.GetFullName());
            }

            listItem.Index = index;
            listItem.onClickItem.AddListener(onItemClick);
            listItem.onItemDown.AddListener(onItemDown);
        }

        public override GameObject GetRenderer(int index)
        {
            return Renderers[index];
        }
    }
}

/*
 * Shows list data by cloning a hidden template object under the template's own parent, one clone
 * per item. Clones are created only when the data outgrows the existing ones and are reused
 * afterwards. Clones are never destroyed; surplus ones are deactivated. One item index can be made
 * invisible through HideItem while its renderer stays active. For example, with 2 clones and 4
 * items, clones 2 and 3 are created and subscribed; a later update with 1 item deactivates clones
 * 1 to 3.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brirerix.gui.core;
using Brirerix.gui.controls.lists;
using UnityEngine;
using UnityEngine.EventSystems;
using Brirerix.unityExt;

namespace Brirerix.gui.comp.list
{
    /// <summary>
    /// Simple list, that instantiates renderers from a default item.
    /// </summary>
    [Obsolete("Use CompListStatic instead")]
    public class CompSimpleList : CompAbstractList
    {
        [SerializeField] public GameObject defaultItem;

        private List<GameObject> _renderers = new();
        /// <summary>
        /// -1 hides nothing, since item indices start at 0.
        /// </summary>
        private int _hiddenItemIndex = -1;

        private void Awake()
        {
            // The template stays inactive so it never shows as an item; clones copy that state and
            // are therefore activated explicitly.
            defaultItem.SetActive(false);
        }

        public override void Validate()
        {
            base.Validate();

            if (defaultItem == null)
            {
                UIComp.PrintAssert("defaultItem", gameObject, this);
            }
        }

        public void HideItem(int index)
        {
            _hiddenItemIndex = index;
            updateData();
        }

        public void ShowHiddenItem()
        {
            _hiddenItemIndex = -1;
            updateData();
        }

        protected override void updateData()
        {
            var dataSource = DataSource;
            if (dataSource != null)
            {
                for (var i = 0; i < dataSource.Count; ++i)
                {
                    GameObject renderer;
                    if (_renderers.Count > i)
                    {
                        renderer = _renderers[i];
                        renderer.SetActive(true);
                        Control?.SetData(renderer, dataSource[i]);
                    }
                    else
                    {
                        renderer = Instantiate(defaultItem, defaultItem.transform.parent);
                        // The index is fixed at creation and stays correct because clone i always
                        // shows data item i.
                        clickSubscribe(renderer, i);
                        renderer.SetActive(true);
                        _renderers.Add(renderer);
                        Control?.SetData(renderer, dataSource[i]);
                    }

                    // Reapplied on every update, so ShowHiddenItem makes the item visible again on
                    // the next pass.
                    UIUtils.SetUiObjectVisible(renderer, i != _hiddenItemIndex);
                }

                for (var i = dataSource.Count; i < _renderers.Count; ++i)
                {
                    _renderers[i].SetActive(false);
                }
            }
            else
            {
                for (var i = 0; i < _renderers.Count; ++i)
                {
                    _renderers[i].SetActive(false);
                }
            }
        }

        private void clickSubscribe(GameObject renderer, int index)
        {
            var listItem = renderer.GetComponent<UIWidgets.ListViewItem>();
            if (listItem == null)
            {
                throw new Exception("ListViewItem not found in " + renderer.GetFullName());
            }

            listItem.Index = index;
            listItem.onClickItem.AddListener(onItemClick);
            listItem.onItemDown.AddListener(onItemDown);
        }

        public override GameObject GetRenderer(int index)
        {
            return _renderers[index];
        }
    }
}

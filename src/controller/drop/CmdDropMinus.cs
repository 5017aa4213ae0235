/*
 * Plays "minus" drop animations for a list of spent items, all heading to one point. execute
 * resolves the drop layer and queues one DropMinusData per item. It then starts a coroutine that
 * opens one UiDropMinus mediator per entry, half a second apart, choosing the prefab by item. Init
 * must be called first to supply the items and the point.
 */
using System.Collections;
using System.Collections.Generic;
using Glib.utils.commands;
using Brirerix.gui.controls.cmds;
using Brirerix.gui.controls.drop;
using Brirerix.gui.core;
using Brirerix.items;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.controller.drop
{
    /// <summary>
    /// Carries one item and the position its animation moves toward; it is assigned to the mediator
    /// as its Data.
    /// </summary>
    public class DropMinusData
    {
        public ItemPoint Item;
        public Vector3 EndPosition;
    } 
    
    public class CmdDropMinus : ICommand
    {
        private Transform _layer;
        private List<ItemPoint> _items;
        private Vector3 _point;
        
        [Inject] public UILayerManager UiLayerManager;
        [Inject] public IInjector Injector;
        [Inject] public AppContext AppContext;
        [Inject] public UICmds UICmds;
        
        public void execute()
        {
            // The "drop" layer is looked up once per instance and reused on later executes.
            if (_layer == null)
                _layer = UiLayerManager.GetLayerTransform("drop");

            // The queue is copied into an array up front, so changes to the list after execute do
            // not alter the running sequence.
            DropMinusData[] queue = new DropMinusData[_items.Count];
            int i = 0;
            foreach (var item in _items)
            {
                DropMinusData data = new DropMinusData
                {
                    Item = item,
                    EndPosition = _point
                    
                };

                queue[i] = data;

                i++;
            }

            AppContext.CoroutineContainer.StartCoroutine(proccess(queue));
        }

        private IEnumerator proccess(DropMinusData[] queue)
        {
            for (int i = 0; i < queue.Length; i++)
            {
                var data = queue[i];
                executeNext(data);
                // The wait follows each item. Three items are shown at 0, 0.5 and 1.0 seconds, and
                // the coroutine ends at 1.5 seconds.
                yield return new WaitForSeconds(0.5f);
            }
        }

        private void executeNext(DropMinusData data)
        {
            var mediator = Injector.InstantiateUnmapped<UiDropMinus>();
            mediator.Data = data;
            // Type 0 id 1 uses the DropMinusPremium prefab; every other item uses DropMinusItem.
            if (data.Item.type == 0 && data.Item.id == 1)
            {
                UICmds.InitUI(mediator, "ui", "DropMinusPremium", _layer);
            }
            else
            {
                UICmds.InitUI(mediator, "ui", "DropMinusItem", _layer);
            }
        }

        public CmdDropMinus Init(List<ItemPoint> items, Vector3 point)
        {
            _point = point;
            _items = items;
            
            return this;
        }
    }
}

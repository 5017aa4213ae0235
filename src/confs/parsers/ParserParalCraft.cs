/*
 * Loads the parallel crafting config into ParalCraftProxy in three passes: slot groups, slot views
 * and craft models. Each pass fills its own dictionary, keyed by group id, by slot state string
 * and by model id. Models resolve their craft group through IItemInfoProvider.getCraftInfo while
 * parsing, so that craft info must already be loaded when this runs.
 */
using Glib.initApp;
using Glib.xml;
using Brirerix.conditions;
using Brirerix.model.proxy.parallel;
using Brirerix.model.provider;
using System;
using Mivotix.Di;

namespace Brirerix.confs.parsers
{
    public class ParserParalCraft : IXMLParser
    {
        [Inject]
        public IConditionsFactory ConditionsFactory;

        [Inject]
        public IItemInfoProvider ItemInfoProvider;

        [Inject]
        public ParalCraftProxy ParalCraftProxy;

        public void parse(XML xml, string id)
        {
            var slotGroupsXml = xml.GetChild("slot_groups");
            foreach (var slotGroup in slotGroupsXml.GetChildren("slots"))
            {
                var info = _parseSlotGroup(slotGroup);
                // A repeated group id replaces the earlier group.
                ParalCraftProxy.SlotGroups[info.Id] = info;
            }

            var viewXml = xml.GetChild("view");
            foreach (var view in viewXml.GetChildren("item"))
            {
                var info = _parseView(view);
                // Views are keyed by the slot_state text, so each state has one view, and the last
                // one listed wins.
                ParalCraftProxy.SlotViews[info.slotState] = info;
            }

            var modelsXml = xml.GetChild("models");
            foreach (var model in modelsXml.GetChildren("model"))
            {
                var info = _parseModel(model);
                // SlotGroupIds refer to groups by id, and these are not checked against SlotGroups
                // here.
                ParalCraftProxy.Infos[info.Id] = info;
            }
        }

        private ParalCraftSlotGroupInfo _parseSlotGroup(XML slotGroup)
        {
            var result = new ParalCraftSlotGroupInfo()
            {
                Id = slotGroup.GetAttributeInt("id"),
            };
            foreach (var paraCraftSlot in slotGroup.GetChildren("item"))
            {
                var slotInfo = _parseCraftSlotInfo(paraCraftSlot);
                // Each slot is inserted at its declared index rather than appended, so listing
                // indexes from 0 upward keeps them in their declared positions.
                result.Slots.Insert(slotInfo.Index, slotInfo);
            }
            return result;
        }

        private ParalCraftSlotViewInfo _parseView(XML slotView)
        {
            return new ParalCraftSlotViewInfo()
            {
                slotState = slotView.GetAttribute("slot_state"),
                AssetBundleName = slotView.GetAttribute("bundle"),
                UnityPrefabId = slotView.GetAttribute("prefab"),
                AnimationNames = slotView.GetAttributeStringList("animations", ','),
            };
        }
        
        private ParalCraftInfo _parseModel(XML model)
        {
            return new ParalCraftInfo()
            {
                Id = model.GetAttributeInt("id"),
                CraftGroup = ItemInfoProvider.getCraftInfo(model.GetAttributeInt("craftGroupId")),
                SlotGroupIds = model.GetAttributeIntList("slot_groups", ','),
            };
        }

        private ParalCraftSlotInfo _parseCraftSlotInfo(XML xml)
        {
            // A slot counts as open only when open is exactly 1; any other value, including a
            // missing one, means closed.
            var isOpen = xml.GetAttributeInt("open") == 1;
            return new ParalCraftSlotInfo(
                 xml.GetAttributeInt("index"), 
                 isOpen, 
                 isOpen ? null : Brirerix.items.ItemUtils.fromStringToItems(xml.GetAttribute("cost")),
                 isOpen ? null : this.ConditionsFactory.fromString(xml.GetAttribute("conditions")));
        }
    }
}

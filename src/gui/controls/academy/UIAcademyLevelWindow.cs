/*
 * Root window listing academy level awards, where the bool data chooses between the new-level
 * texts and the normal texts. On each data change it fills the heading with the viewed level and
 * rebuilds the award list from getBonus. For a new level, each award shows the previous level's
 * count plus the gained difference as a bonus. Otherwise it shows the plain count, sorted by type
 * and then id.
 */
using Brirerix.confs;
using Brirerix.gui.comp.academy;
using Brirerix.gui.comp.list;
using Brirerix.gui.controls.items;
using Brirerix.gui.controls.lists;
using Brirerix.gui.utils;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.localizeText;
using System.Collections.Generic;
using Mivotix.Di;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UIWidgets;

namespace Brirerix.gui.controls.academy
{
    public class UiAcademyLevelWindow : UiRootMediator<bool, CompAcademyLevelWindow>
    {
        [Inject] public UIBuilder UIBuilder;
        [Inject] public AcademyProxy AcademyProxy;
        class Sorter : IComparer<ItemPoint>
        {
            public int Compare(ItemPoint a, ItemPoint b)
            {
               // Builds one key per item as type * 10000 + id, so the order is by type first while
               // ids stay below 10000. Example: type 2 id 5 gives 20005 and type 1 id 900 gives
               // 10900, so the result is positive and the type 1 item comes first.
               return a.type * 10000 + a.id - (b.type * 10000 + b.id);
            }
        }
        UiUiList<ItemPointWithBonus, CompSimpleList> _awards;
        Sorter _sorter = new Sorter();
        protected override void init()
        {
            base.init();
            _awards = UIBuilder.BuildList<ItemPointWithBonus, CompSimpleList>(View.List, this, new UIBuilderItemPointWithBonus());
        }
        public override void dataChanged()
        {
            base.dataChanged();
            TextData txt = new TextData { BundleKey = "UI" };
            if(Data)
            {
                View.TxtDescription.SetTextLink("WindowAcademyLevel.NewLevel.TxtDescription");
                 txt.TextLink = "WindowAcademyLevel.NewLevel.TxtHead";
            }
            else
            {
                View.TxtDescription.SetTextLink("WindowAcademyLevel.Normal.TxtDescription");
                txt.TextLink = "WindowAcademyLevel.Normal.TxtHead";
            }
            txt.SetInParam("level", AcademyProxy.ViewedLevel.ToString());
            View.TxtHead.Data = txt;
            _awards.Data = new ObservableList<ItemPointWithBonus>(getBonus());
        }
        List<ItemPointWithBonus> getBonus()
        {
            List<ItemPointWithBonus> result = new List<ItemPointWithBonus>();
            // lastInfo is the previous level's data and is null-checked below. When it is null, or
            // Data is false, each award keeps its plain count with no bonus.
            var lastInfo = AcademyProxy.GetLevelInfo(AcademyProxy.Level - 1, false);
            var info = AcademyProxy.GetLevelInfo(AcademyProxy.Level, true);
            for(int i = 0; i < info.ViewAwards.Count; i++)
            {
                ItemPoint award = info.ViewAwards[i];
                ItemPointWithBonus item = new ItemPointWithBonus { type = award.type, id = award.id };
                if (Data && lastInfo != null)
                {
                    // Example: the previous level gave 3 of this item and the current level gives
                    // 5, so count is 3 and bonus is 2.
                    int lastCount = ItemUtils.getCount(lastInfo.ViewAwards, item);
                    item.count = lastCount;
                    item.bonus = award.count - lastCount;
                }
                else item.count = award.count;
                result.Add(item);
            }
            result.Sort(_sorter);
            return result;
        }
    }
}

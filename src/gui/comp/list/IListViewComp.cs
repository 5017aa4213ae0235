/*
 * Declares a list view with an untyped data source, an item-update callback taking an
 * AbstractViewsHolder, group selection, renderer lookup by data index, animated scrolling to an
 * index, validation, and switches for scrolling and interactivity, the latter a Func evaluated
 * when queried.
 */
using System;
using System.Collections;
using Brirerix.gui.comp.list;
using UnityEngine;

namespace Brirerix.gui.comp.list
{
    public interface IListViewComp
    {
        Action<Com.TheFallenGames.OSA.Core.AbstractViewsHolder> UpdateItem { get; set; }
        BehaviorGroupSelection Selection { get; }
        GameObject GameObject { get; }
        IList DataSource { get; set; }

        GameObject GetRenderer(int dataIndex);

        void ScrollToAnimated(int index);
        
        void Validate();

        
        Func<bool> IsInteractive { get; set; }
        bool ScrollEnabled { get; set; }
    }
}

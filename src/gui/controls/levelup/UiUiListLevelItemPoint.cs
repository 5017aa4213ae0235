/*
 * Obsolete-style list of level-up reward points whose renderers are all built as UiLevelItemPoint.
 */
using static Brirerix.controller.level.GetLevelUpItems;
using Brirerix.gui.comp.list;
using Brirerix.gui.controls.lists;
using Brirerix.gui.core;
using Brirerix.gui.utils;

namespace Brirerix.gui.controls.levelup
{
    public class UiUiListLevelItemPoint<TListView> : UiUiList<LevelItemPoint, TListView>
        where TListView : UnityEngine.MonoBehaviour, IListComponent
    {
        public UiUiListLevelItemPoint()
        {
            RendererBuilder = new _UIBuidler();
        }


        private class _UIBuidler : IUIBuilder<LevelItemPoint>
        {
            public UiMediator<LevelItemPoint> Build(LevelItemPoint data)
            {
                // The data argument does not pick the mediator type, so every row gets the same
                // one. The row's data is assigned after Build by UiUiList.SetData.
                return new UiLevelItemPoint() {CountFormat = ItemPointCountFormat.CURRENT_MORE_ONE};
            }
        }
    }
}

/*
 * Shows the output item of a slot's recipe, or hides the icon and count when there is none. The
 * recipe shown is a temporary preview if one is set, otherwise the slot data's own recipe. The
 * preview is cleared whenever new data arrives. The item point is built in init, so UpdateState
 * depends on init having run first.
 */
using Brirerix.gui.comp.serialCrafting;
using Brirerix.gui.utils;
using Brirerix.model.proxy;
using Mivotix.Di;

namespace Brirerix.gui.controls.serialCrafting
{
    public class UISerialCraftWaitNormal : UiMediatorComposite<UISerialCraftWaitData, CompSerialCraftWaitNormal>
    {
        #region Di
        [Inject]
        public RecipesProxy RecipesProxy;
        [Inject]
        public UIBuilder UIBuilder;
        #endregion

        private UiItemPoint _itemPoint;
        private int _previewRecipeId = -1;

        public UISerialCraftWaitNormal() : base()
        {
        }

        protected override void init()
        {
            base.init();
            _itemPoint = UIBuilder.BuildItemPoint(View.ItemPoint, this);
            _itemPoint.CountFormat = ItemPointCountFormat.CURRENT_MORE_ONE;
        }

        public int PreviewRecipeId
        {
            get { return _previewRecipeId; }
            set
            {
                // Setting the current value again does not refresh the view.
                if (_previewRecipeId == value) return;
                _previewRecipeId = value;
                // A preview of -1 falls back to the data's recipe. For example, setting 5 shows
                // recipe 5; setting -1 afterwards shows Data.RecipeId, or hides everything if Data
                // is null.
                UpdateState(_previewRecipeId != -1 ? _previewRecipeId : (Data?.RecipeId ?? -1));
            }
        }

        public override void dataChanged()
        {
            base.dataChanged();
            // The field is written directly, bypassing the setter, so new data resets the preview
            // without an extra refresh.
            _previewRecipeId = -1;
            UpdateState(Data?.RecipeId ?? -1);
        }
        
        private void UpdateState(int recipeId)
        {
            if (recipeId == -1)
            {
                // Checking activeSelf first avoids redundant SetActive calls.
                if (_itemPoint.View.Image.gameObject.activeSelf) _itemPoint.View.Image.gameObject.SetActive(false);
                if (_itemPoint.View.MeshProTxtCount.gameObject.activeSelf) _itemPoint.View.MeshProTxtCount.gameObject.SetActive(false);
                return;
            }
            if (!_itemPoint.View.Image.gameObject.activeSelf) _itemPoint.View.Image.gameObject.SetActive(true);
            if (!_itemPoint.View.MeshProTxtCount.gameObject.activeSelf) _itemPoint.View.MeshProTxtCount.gameObject.SetActive(true);
            var info = RecipesProxy.GetRecipeInfo(recipeId);
            // If the recipe is unknown, the icon and count stay visible and keep whatever item
            // data they had before.
            if (info == null) return;
            _itemPoint.Data = info.OutputItem;
        }
    }
}

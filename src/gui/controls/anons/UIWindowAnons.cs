/*
 * Fills the announcement window from UIWindowAnonsData with the message text, the background asset
 * and, if a level is set, a level condition line. A Level of zero or less, the default being -1,
 * blanks both condition fields. Missing data clears the whole view.
 */
using Brirerix.gui.comp.anons;
using Brirerix.gui.utils;
using Brirerix.model.proxy.anons;
using Brirerix.model.proxy.localizeText;

namespace Brirerix.gui.controls.anons
{
	public class UIWindowAnons : UiRootMediator<UIWindowAnonsData, CompWindowAnons>
	{
		/// <summary>
		/// Localized label shown beside the level number, read from the UI bundle.
		/// </summary>
		private TextData _textData =new TextData(){BundleKey = "UI", TextLink = "WindowAnons.LevelConditions"};
		
		public override void dataChanged()
		{
			base.dataChanged();

			if (Data != null && Data.AnonsModel!=null)
			{
				View.TxtInfo.Data = Data.AnonsModel.Message;
				View.Bg.Validate( AssetLinkProxy.GetLink(Data.AnonsModel.AssetKey));

				if (Data.Level > 0)
				{
					View.ConditionsValue.text = Data.Level.ToString();
					View.ConditionsTxt.Data = _textData;
				}
				else
				{
					View.ConditionsValue.text = string.Empty;
					View.ConditionsTxt.text = string.Empty;
				}
			}
			else
			{
				View.TxtInfo.Data = null;
				View.Bg.Validate(AssetLink.Null);
				View.ConditionsValue.text = string.Empty;
				View.ConditionsTxt.text = string.Empty;
			}
		}
	}

	public class UIWindowAnonsData
	{
		public AnonsModel AnonsModel;
		public int Level = -1;
	}
}

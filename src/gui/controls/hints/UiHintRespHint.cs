/*
 * Hint with a title and a timer, placed next to Data.Target by a hint-position behavior. The timer
 * is set to the short format at init, and its text is rebuilt from Data.Time on each data change.
 */
using Brirerix.gui.behaviours;
using Brirerix.gui.comp;
using Brirerix.gui.comp.hint;
using Brirerix.gui.utils;
using Brirerix.model.provider;

namespace Brirerix.gui.controls.hints
{
	public class UiHintRespHint : UiHint<RespHintData, CompHintResp>
	{
		[Mivotix.Di.Inject]
		public UIBehaviorBuilder UIBehaviorBuilder;
		[Mivotix.Di.Inject]
		public LocalizeTextProvider LocalizeTextProvider;

		private UIBehaviorHintPosition _hintPositionBehavior;
		
		protected override void init()
		{
			base.init();
			
			_hintPositionBehavior = UIBehaviorBuilder.BuildHintPosition(View.TrueSizeObject.GetComponent<UnityEngine.RectTransform>(), this, View.CompArrows8);
			// Set once here, so every later dataChanged formats Data.Time in the short format.
			View.Timer.format = Assets.Brirerix.Glib.glib.src.utils.TimeFormats.Short;
		}
		
		public override void dataChanged()
		{
			base.dataChanged();
			
			_hintPositionBehavior.Target = Data.Target;
			View.Head.Data = Data.Title;
			View.Timer.GetText.text = Assets.Brirerix.Glib.glib.src.utils.TimeFormat.getTimeString(Data.Time, View.Timer.format, LocalizeTextProvider);
		}
	}
}

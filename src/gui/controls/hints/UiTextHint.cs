/*
 * Hint with a title and a description, placed next to Data.Target. Either text view may be null on
 * the view, and it is then skipped.
 */
using UnityEngine;
using Brirerix.gui.comp;
using Brirerix.gui.comp.hint;
using Brirerix.gui.utils;
using Brirerix.model.proxy.localizeText;
using Brirerix.gui.behaviours;
using RectTransform = UnityEngine.RectTransform;

namespace Brirerix.gui.controls.hints
{
	public class UiTextHint : UiHint<TextHintData, CompHintText>
	{
		[Mivotix.Di.Inject]
		public UIBehaviorBuilder UIBehaviorBuilder;
		
		private UIBehaviorHintPosition _hintPositionBehavior;
		
		protected override void init()
		{
			base.init();
			
			_hintPositionBehavior = UIBehaviorBuilder.BuildHintPosition(View.TrueSizeObject.GetComponent<RectTransform>(), this, View.CompArrows8);
		}
		
		public override void dataChanged()
		{
			base.dataChanged();

			if (View.Head != null)
			{
				View.Head.Data = Data.Title;
			}
			
			if (View.Description != null)
			{
				View.Description.Data = Data.Description;
			}
			
			// The target is set on every change, even when both text views are missing.
			_hintPositionBehavior.Target = Data.Target;
		}
	}
}

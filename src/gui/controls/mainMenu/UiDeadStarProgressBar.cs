/*
 * Progress bar for resource type 0, id 5, shown only while AcademyProxy is active. Its maximum is
 * the number of stars needed at the current box-open count. Enable subscribes to BoxOpened and, if
 * the academy is inactive, waits once for Activated. It then runs checkEnabled without tweening.
 */
using Brirerix.controller.academy;
using Brirerix.gui.comp;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.model.proxy;
using Brirerix.gui.behaviours;
using TMPro;
using UnityEngine.UI;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.gui.controls.mainMenu
{
	public class UiDeadStarProgressBar : UiProgressBarResource
	{
		[Inject] public AcademyProxy AcademyProxy;
		[Inject] public AcademySignals AcademySignals;

		public UiDeadStarProgressBar()
		{
			ItemType = 0;
			ItemId = 5;
		}

		protected override void enable()
		{
			base.enable();
			AcademySignals.BoxOpened.add(boxOpened);
			if (!AcademyProxy.IsActive)
			{
				AcademySignals.Activated.addOnce(checkEnabled);
			}
			
			checkEnabled(false);
		}

		protected override void disable()
		{
			AcademySignals.BoxOpened.remove(boxOpened);
			// Removes the Activated handler in case it was added on enable and has not fired yet.
			AcademySignals.Activated.remove(checkEnabled);
			base.disable();
		}

		private void boxOpened()
		{
			// A box opening changes the star threshold, so the bar revalidates with tweening.
			updateCount(true);
		}

		protected override float getMaxValue()
		{
			// Recomputed on every update, so after BoxOpenCount rises the bar scales against the
			// next threshold.
			return AcademyProxy.GetNeedStars(AcademyProxy.BoxOpenCount);
		}

		/// <summary>
		/// Parameterless overload for the Activated signal; activation is treated as a real-time
		/// change.
		/// </summary>
		private void checkEnabled()
		{
			checkEnabled(true);
		}

		private void checkEnabled(bool isRealTime)
		{
			// Visibility follows IsActive, and updateCount skips validation while the academy is
			// inactive.
			gameObject.SetActive(AcademyProxy.IsActive);
			updateCount(isRealTime);
		}

		private void updateCount(bool isRealTime)
		{
			if (AcademyProxy.IsActive)
			{
				_updateCountBehavior.Validate(isRealTime);
			}
		}
	}
}

/*
 * Academy commands: init and activate, item upgrades, opening the box, clicks, and showing cards,
 * level and hearts.
 */
using UnityEngine;

namespace Brirerix.controller.academy
{
	public interface IAcademyCmds
	{
		void Init();
		void Activate();
		void UpgradeItem(int itemId, RectTransform position);
		void OpenBox();
		void AcademyClick();
		void AcademyBoxClick();
		void ShowCardInfo(int cardId);
		void ShowLevel(bool isNewLevel = false);
		void ShowHeart(int count);
		void AddMediator();
	}
}

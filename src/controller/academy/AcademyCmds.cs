/*
 * Routes academy requests to command objects: each method gets a command from the injector, passes
 * its arguments through Init where the command takes them, and executes it at once.
 */
using Brirerix.model.academy;
using Brirerix.model.proxy;
using Brirerix.objects.brirerixObject.view;
using UnityEngine;

namespace Brirerix.controller.academy
{
	public class AcademyCmds : IAcademyCmds
	{
		/// <summary>
		/// Set by dependency injection; every method needs it before it can run.
		/// </summary>
		[Mivotix.Di.Inject]
		public Mivotix.Di.IInjector Injector;

		public void Init()
		{
			Injector.GetInstance<ComAcademyInit>().execute();
		}

		public void Activate()
		{
			Injector.GetInstance<ComAcademyActivate>().execute();
		}

		public void UpgradeItem(int itemId, RectTransform position)
		{
			Injector.GetInstance<ComAcademyUpgradeItem>().Init(itemId, position).execute();
		}

		public void OpenBox()
		{
			Injector.GetInstance<ComAcademyOpenBox>().execute();
		}

		public void AcademyClick()
		{
			Injector.GetInstance<ComAcademyClick>().execute();
		}

		public void AcademyBoxClick()
		{
			Injector.GetInstance<ComAcademyBoxClick>().execute();
		}

		public void ShowCardInfo(int cardId)
		{
			Injector.GetInstance<ComAcademyCardClick>().Init(cardId).execute();
		}

		public void ShowLevel(bool isNewLevel)
		{
			Injector.GetInstance<ComAcademyShowLevel>().Init(isNewLevel).execute();
		}

		public void ShowHeart(int count)
		{
			Injector.GetInstance<ComAcademyShowHeart>().Init(count).execute();
		}

		/// <summary>
		/// Places the box object on the map now if a box can be opened; otherwise it waits for star
		/// changes.
		/// </summary>
		public void AddMediator()
		{
			Injector.GetInstance<global::Brirerix.controller.academy.AcademyMediatorHandler>().execute();
		}
	}
}

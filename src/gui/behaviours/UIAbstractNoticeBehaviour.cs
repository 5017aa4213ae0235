/*
 * Base for UI behaviours that give their mediator a notification control, built with the UiNotif1
 * asset key and an optional view container.
 */
using System;
using Brirerix.gui.controls;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.gui.behaviours
{
	public abstract class UIAbstractNoticeBehaviour : UIBehavior
	{
		[Inject]
		public IInjector Injector;
		
		protected NotificationControl _control;
		private GameObject _viewContainer;

		public UIAbstractNoticeBehaviour(GameObject viewContainer)
		{
			_viewContainer = viewContainer;
		}

		protected override void init()
		{
			base.init();

			// The mediator must be a composite because the control adds the flag as its child; any
			// other type throws during init.
			if (!(Mediator is IUiMediatorComposite))
			{
				throw new Exception(string.Format("iUIMediator must be IUiMediatorComposite {0}", Mediator));
			}

			_control = Injector.InstantiateUnmapped<NotificationControl>();
			_control.Init((IUiMediatorComposite) Mediator, _viewContainer, gui.utils.AssetLinkKeys.UiNotif1);
		}
	}
}

/*
 * Creates a notification flag element, attaches it as a child of a mediator composite, and shows,
 * hides or destroys it on request. Init must run first; until then the flag is null and the other
 * methods do nothing. Destroy detaches and destroys the flag and drops the references, so a second
 * call does nothing.
 */
using Brirerix.gui.controls;
using Brirerix.gui.controls.cmds;
using Brirerix.gui.utils;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.gui.behaviours
{
	public class NotificationControl
	{
		[Inject]
		public IInjector Injector;
		[Inject]
		public UICmds UICmds;

		UiFlagNotif _flag;
		IUiMediatorComposite _mediatorComposite;
		GameObject _viewContainer;
		
		public NotificationControl()
		{
		}

		public void Init(IUiMediatorComposite mediatorComposite, GameObject ViewContainer, string assetKey)
		{
			_viewContainer = ViewContainer;
			_mediatorComposite = mediatorComposite;

			_flag = Injector.InstantiateUnmapped<UiFlagNotif>();
			// The flag's parent is the given container if there is one, else the mediator's game
			// object, else null.
			UICmds.InitUI(_flag, AssetLinkProxy.GetLink(assetKey), (_viewContainer != null ? _viewContainer.transform : (bool)mediatorComposite.gameObject ? mediatorComposite.gameObject.transform : null));
			mediatorComposite.AddChild(_flag);
			
			
		}

		public void ShowNotification(NotificationData Data)
		{
			if (_flag != null)
			{
				// Data is set before activation, so the flag shows the new content when it
				// appears.
				_flag.Data = Data;
				_flag.ChangeActive(true);
			}
		}
		public void HideNotification() 
		{
			if (_flag != null)
			{
				_flag.ChangeActive(false);
			}
		}
		public void Destroy()
		{
			if(_flag != null)
			{
				// The flag is removed from the composite before it is destroyed.
				_mediatorComposite.RemoveChild(_flag);
				_flag.Destroy(true);
				_flag = null;
			}
			
			_mediatorComposite = null;
			_viewContainer = null;
		}
	}

}

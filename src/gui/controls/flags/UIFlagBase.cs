/*
 * Base for clickable flags shown over world objects. Init builds an object-clicker behavior on
 * View.Btn and shrinks the flag to 1/100 scale. Each data change points the clicker at the new
 * model and tries to reparent the flag under the object's popup target. updateParent stops
 * silently at the first missing piece: the game object, data, info, mediator, popup target
 * component, its view object, or the view info for Data.Info.ViewId.
 */
using Brirerix.gui.behaviours;
using Brirerix.gui.comp;
using Brirerix.gui.comp.flags;
using Brirerix.objects;
using Brirerix.model.provider;
using Brirerix.objects.brirerixObject.view;
using Brirerix.ov.info;

namespace Brirerix.gui.controls.flags
{
	public class UIFlagBase<TData, TComp> : UiRootMediator<TData, TComp> where TData: BrirerixObjectModel where TComp : CompFlagBase
	{
		[Mivotix.Di.Inject]
		public Brirerix.gui.utils.UIBehaviorBuilder UIBehaviorBuilder;
		[Mivotix.Di.Inject]
		public BrirerixObjectProvider BrirerixObjectProvider;
		[Mivotix.Di.Inject]
		public ObjectViewInfoManager ObjectViewInfoManager;
		
		private UIBehaviorObjectClicker _clicker;
		
		protected override void init()
		{
			base.init();
			_clicker = UIBehaviorBuilder.BuildUIBehaviorObjectClicker(this, View.Btn);
			
			gameObject.transform.localScale = new UnityEngine.Vector3(0.01f, 0.01f, 0.01f);
		}

		public override void dataChanged()
		{
			base.dataChanged();
			_clicker.ObjectModel = Data;
			
			updateParent();
		}

		private void updateParent()
		{
			if (gameObject == null)
			{
				return;
			}
			
			if((Data == null) || (Data.Info == null))
			{
				return;
			}
			
			// The mediator is looked up by Uid on each change. A flag whose object has no mediator
			// yet stays where it is until a later data change.
			BrirerixObjectMediator mediator = BrirerixObjectProvider.GetMediator(Data.Uid);
			
			if(mediator == null)
			{
				return;
			}
			
			ViewObjectComponent popupTarget = mediator.GetPopupTargetComponent();
			if (popupTarget == null)
			{
				return;
			}
			
			if(popupTarget.ViewGameObject == null)
			{
				return;
			}
			
			IObjectViewInfo popupTargetViewInfo = ObjectViewInfoManager.get(Data.Info.ViewId);
			
			if(popupTargetViewInfo == null)
			{
				return;
			}
			
			// Reparented keeping local values, after which local
			// position and rotation are overwritten, so the 1/100 scale is kept relative to the
			// new parent.
			gameObject.transform.SetParent(popupTarget.ViewGameObject.transform, false);
			gameObject.transform.localPosition = popupTargetViewInfo.GetPopupTarget().GetPopupPoint();
			gameObject.transform.localEulerAngles = Data.IsFlipped ? new UnityEngine.Vector3(0, 180, 0) : UnityEngine.Vector3.zero;
		}
	}
}

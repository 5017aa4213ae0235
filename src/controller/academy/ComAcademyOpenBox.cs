/*
 * Opens the academy box. After checking that no open is in progress and one is allowed, it locks
 * the academy, registers a main-mod task and sends the request with the current box count and real
 * star count. On reply it spends the stars, counts the box, grants the awards, plays the box's
 * exit animation if it has one, then shows the award window with the level's preview awards.
 * Closing that window drops the real awards. Locked stays true from the tap until the animation
 * finishes.
 */
using System.Collections.Generic;
using Brirerix.confs.addrInfo;
using Brirerix.controller.drop;
using Brirerix.controller.storage;
using Brirerix.gui;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.provider;
using Brirerix.modules.modificator.mainMod;
using Brirerix.modules.resource;
using Brirerix.net.bridge;
using Brirerix.objects.brirerixObject.view;
using Glib.utils.commands;

namespace Brirerix.controller.academy
{
	public class ComAcademyOpenBox : Command
	{
		[Mivotix.Di.Inject]
		public INetBridge_Academy Srv;
		[Mivotix.Di.Inject]
		public AcademyProxy AcademyProxy;
		[Mivotix.Di.Inject]
		public AcademyProxyProvider AcademyProxyProvider;
		[Mivotix.Di.Inject]
		public AcademySignals AcademySignals;
		[Mivotix.Di.Inject]
		public IMainModMng MainModMng;
		[Mivotix.Di.Inject]
		public ResourceProxy ResourceProxy;
		[Mivotix.Di.Inject]
		public IResourceCmds ResourceCmds;
		[Mivotix.Di.Inject]
		public BrirerixObjectProvider BrirerixObjectProvider;
		[Mivotix.Di.Inject]
		public UIDataUtils UIDataUtils;
		[Mivotix.Di.Inject]
		public IUIRootManager UIRootManager;
		[Mivotix.Di.Inject]
		public GuiSignals GuiSignals;
		[Mivotix.Di.Inject]
		public IDropCmds DropCmds;
		[Mivotix.Di.Inject]
		public IItemInfoProvider ItemInfoProvider;

		List<ItemPoint> _viewedAwards;
		List<ItemPoint> _awards;
		ItemPoint _cost;

		public override void execute()
		{
			base.execute();
			if (AcademyProxy.Locked)
			{
				return;
			}

			if (!AcademyProxyProvider.CanOpenBox(true))
			{
				return;
			}


			AcademyProxy.Locked = true;
			MainModMng.addTask(false, "ComAcademyOpenBox");


			// Cost and preview awards are captured before the request, so they match the box count
			// and level at the time of the tap.
			_cost = AcademyProxy.Star.cloneItem(AcademyProxy.GetNeedStars(AcademyProxy.BoxOpenCount));
			_viewedAwards = AcademyProxy.GetLevelInfo(AcademyProxy.Level, true).ViewAwards;
			

			Srv.OpenBox(AcademyProxy.BoxOpenCount, ResourceProxy.RealStore.GetCount(AcademyProxy.Star)).addOnce(requestComplete);
		}

		void requestComplete(List<ItemPoint> awards)
		{
			// The stars are spent only once the server answers, using the cost captured earlier.
			ResourceCmds.Process(_cost, true, true);

			_awards = awards;
			// Incremented after the cost is taken, so the next GetNeedStars call prices the
			// following box.
			AcademyProxy.BoxOpenCount++;

			AcademySignals.BoxOpened.dispatch();

			ResourceCmds.Process(_awards, false, true);
			MainModMng.removeTask("ComAcademyOpenBox");
			
			// Without a box object, mediator or exit animation, animationComplete runs directly;
			// otherwise the animation's completion callback runs it.
			if (AcademyProxy.BoxObjectModel != null)
			{
				BrirerixObjectMediator mediator = BrirerixObjectProvider.GetMediator(AcademyProxy.BoxObjectModel.Uid);
				if (mediator != null)
				{
					if (mediator.IsAnimationPresent("anim_out"))
					{
						mediator.PlayAnimation(new AnimInfo()
						{
							aName = "anim_out",
							PlayAnim = true,
							animationCompleteDelegate = animationComplete
						});
					}
					else
					{
						animationComplete();
					}
				}
				else
				{
					animationComplete();
				}
			}
			else
			{
				animationComplete();
			}
		}

		void animationComplete()
		{
			AcademyProxy.Locked = false;

			if (AcademyProxy.BoxObjectModel != null)
			{
				BrirerixObjectMediator mediator = BrirerixObjectProvider.GetMediator(AcademyProxy.BoxObjectModel.Uid);
				if (mediator != null)
				{
					// Detaches the handler so a later stop of the box animation does not run it
					// again.
					mediator.RemoveAnimationStopHandler(animationComplete);
				}
			}

			UIRootData data = UIDataUtils.AcademyAwardWindowData();
			data.Data = _viewedAwards;

			UIRootManager.Open(data);
			AcademySignals.BoxViewedOpened.dispatch();
			GuiSignals.UIRootRealClose.add(onRootClosed);
		}

		void onRootClosed(UIRootData uiRootData)
		{
			// The listener stays attached until the award window itself closes; other windows are
			// ignored.
			if (uiRootData.UniKey == "WindowAwardKey")
			{
				GuiSignals.UIRootRealClose.remove(onRootClosed);
				DropCmds.BoxDrop(_awards, AssetKeys.HeartsBox);
			}
		}
	}
}

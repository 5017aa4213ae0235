/*
 * Keeps the academy box object on the location in step with whether a box can be opened. execute
 * adds the box at once if it can; otherwise it listens to resource view changes and adds it with
 * an entry animation once the stars allow. After a box is opened and viewed, the object either
 * replays its entry animation or is removed, and the wait for stars starts again.
 * AcademyProxy.BoxObjectModel is the shared state that marks whether the box is placed.
 */
using Brirerix.confs;
using Brirerix.gameObjs;
using Brirerix.locations.cmds;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.modules.resource;
using Brirerix.modules.storage.model;
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;
using Brirerix.utils;
using Glib.utils.commands;

namespace Brirerix.controller.academy
{
	public class AcademyMediatorHandler : Command
	{
		[Mivotix.Di.Inject]
		public AcademyProxy AcademyProxy;
		[Mivotix.Di.Inject]
		public AcademyProxyProvider AcademyProxyProvider;

		[Mivotix.Di.Inject]
		public BrirerixObjectProxy BrirerixObjectProxy;

		[Mivotix.Di.Inject]
		public IBrirerixObjectModelFactory BrirerixObjectModelFactory;

		[Mivotix.Di.Inject]
		public ILocationCmds LocationCmds;

		[Mivotix.Di.Inject]
		public BrirerixObjectProvider BrirerixObjectProvider;

		[Mivotix.Di.Inject]
		public ResourceSignals ResourceSignals;

		[Mivotix.Di.Inject]
		public AcademySignals AcademySignals;

		public override void execute()
		{
			if (AcademyProxyProvider.CanOpenBox(true))
			{
				addMediator(false);
				return;
			}

			ResourceSignals.PROCESS_ITEM_VIEW_DELTA.add(processItem);
		}

		void processItem(int type, int id, int count)
		{
			// Only deltas of the star resource matter; all other item changes are ignored.
			if (AcademyProxy.Star.type != type
			    || AcademyProxy.Star.id != id)
			{
				return;
			}

			// The listener is removed before adding, so later star changes cannot add the box
			// again while it is placed.
			if (AcademyProxyProvider.CanOpenBox(false))
			{
				ResourceSignals.PROCESS_ITEM_VIEW_DELTA.remove(processItem);
				addMediator(true);
			}
		}


		void addMediator(bool useAnim)
		{
			// Prevents a second box object when one is already placed.
			if (AcademyProxy.BoxObjectModel != null)
			{
				return;
			}

			if (!AcademyProxyProvider.CanOpenBox(true))
			{
				return;
			}

			ObjectInfo objectInfo = BrirerixObjectProxy.GetObjectInfo(AcademyProxy.BoxMediatorId);
			StateModel stateModel = new StateModel(-1)
			{
				Id = objectInfo.Id,
				Uid = BrirerixObjectUids.GetVirtualUid(),
			};


			// The box goes to the fixed cell stored in the proxy.
			stateModel.SetPosition(AcademyProxy.BoxMediatorCellX, AcademyProxy.BoxMediatorCellY);

			BrirerixObjectModel model = BrirerixObjectModelFactory.CreateModel(objectInfo, stateModel);
			LocationCmds.AddObject(model, null, null);
			AcademyProxy.BoxObjectModel = model;

			if (useAnim)
			{
				BrirerixObjectMediator mediator = BrirerixObjectProvider.GetMediator(model.Uid);
				if (mediator != null)
				{
					mediator.PlayTransition("anim_in", false);
				}
			}

			// Each successful add subscribes to BoxViewedOpened; the handler unsubscribes when it
			// removes the box.
			AcademySignals.BoxViewedOpened.add(boxViewedOpened);
		}

		void boxViewedOpened()
		{
			if (AcademyProxyProvider.CanOpenBox(true))
			{
				BrirerixObjectMediator mediator = BrirerixObjectProvider.GetMediator(AcademyProxy.BoxObjectModel.Uid);
				if (mediator != null)
				{
					mediator.PlayTransition("anim_in", false);
				}
			}
			else
			{
				AcademySignals.BoxViewedOpened.remove(boxViewedOpened);
				// Clearing BoxObjectModel lets a later addMediator place a new box.
				LocationCmds.RemoveObject(AcademyProxy.BoxObjectModel);
				AcademyProxy.BoxObjectModel = null;

				ResourceSignals.PROCESS_ITEM_VIEW_DELTA.add(processItem);
			}
		}
	}
}

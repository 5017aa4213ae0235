/*
 * Shows the number of academy stars needed for the next box as an item point, counted against
 * storage. It stays hidden until AcademySignals.Activated fires. It then subscribes to star
 * changes and box openings, refreshes its data, and shows itself if the academy is active.
 */
using Brirerix.controller.academy;
using Brirerix.gui.utils;
using Brirerix.items;
using Brirerix.modules.resource;
using Brirerix.model.proxy;
using UIWidgets;
using Mivotix.Di;

namespace Brirerix.gui.controls.orders
{
	public class UiAcademyUi : UiItemPoint
	{
		[Inject]
		public AcademyProxy AcademyProxy;

		[Inject]
		public AcademySignals AcademySignals;

		[Inject]
		public ResourceSignals ResourceSignals;

		private ItemPoint _star;

		protected override void init()
		{
			base.init();
			CountFormat = ItemPointCountFormat.ON_STORAGE_AND_CURRENT;
			
		}

		protected override void disable()
		{
			// Removes all three listeners whether or not activation happened during this enable.
			AcademySignals.Activated.remove( academyEnabled );
			AcademySignals.BoxOpened.remove( boxOpened );
			ResourceSignals.PROCESS_ITEM.remove( processItem );
			base.disable();
		}

		protected override void enable()
		{
			base.enable();

			// Hidden on every enable; only updateVisible turns it back on, once the academy is active.
			ChangeActive( false, "native" );
			AcademySignals.Activated.addOnce( academyEnabled );
		}

		private void processItem( ItemPoint obj )
		{
			// Only changes to the star item trigger a refresh.
			if ( AcademyProxy.Star.itemEquals( obj ) )
			{
				update();
			}
		}

		private void boxOpened()
		{
			update();
		}

		private void update()
		{
			if ( _star == null )
			{
				_star = AcademyProxy.Star.cloneItem();
			}
			// The cloned star is reused; only its count changes, set to the stars needed at the
			// current box-open count.
			_star.count = AcademyProxy.GetNeedStars( AcademyProxy.BoxOpenCount );

			Data = _star;
		}

		private void academyEnabled()
		{
			ResourceSignals.PROCESS_ITEM.add( processItem );
			AcademySignals.BoxOpened.add( boxOpened );
			update();
			updateVisible();
		}

		private void updateVisible()
		{
			ChangeActive( AcademyProxy.IsActive, "native" );
		}
	}
}

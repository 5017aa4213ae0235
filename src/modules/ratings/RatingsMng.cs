/*
 * Game module that, on activation, makes one RatingHandler per configured rating and keeps them by
 * rating key. Init completes at once with nothing to load.
 */
using System.Collections.Generic;

using Mivotix.Di;

using Brirerix;
using Brirerix.items;
using Brirerix.model.provider;
using Brirerix.modules.ratings;

namespace Brirerix.modules.ratings {

	public class RatingsMng : GameModule {

		[Inject]
		public IInjector          injector;
		[Inject]
		public IItemInfoProvider  ItemInfoProvider;




		private Dictionary<string, RatingHandler> _handlers = new Dictionary<string, RatingHandler>();

		public virtual Dictionary<string, RatingHandler> handlers {
			get {
				return _handlers;
			}
		}
		
		
		
		public override void Init() {
			base.Init();

			// complete
			InitComplete();
		}



		/// <summary>
		/// Linear scan of all configured ratings; returns true if any rating targets this item.
		/// </summary>
		public virtual bool isRatingItem(ItemPoint item) {
			foreach (var info in ItemInfoProvider.InfoStore.ratings.Values) {
				if (info.target_item.itemEquals(item, false)) {
					return true;
				}
			}
			return false;
		}


		public override void Activate() {
			base.Activate();

			foreach (var info in ItemInfoProvider.InfoStore.ratings.Values) {
				RatingHandler handler = new RatingHandler();
				
				// The handler is stored before injection and init; a repeated key replaces the
				// earlier handler in the dictionary.
				_handlers[info.key] = handler;
				this.injector.InjectInto(handler);
				handler.init(info);
			}
		}
	}

}

/*
 * For every reputation item whose decor is not yet marked received while the player already owns
 * at least one such object, runs ComRepItem_ReceiveDecor at once with that item's state and info.
 */
using Glib.utils.commands;
using Mivotix.Di;
using Brirerix.modules.rep.data;
using Brirerix.model.proxy;
using Brirerix.model.provider;

namespace Brirerix.modules.rep.com {
	public class ComRep_ActualizeDecor : Command {

		/// <summary>
		/// Must be set before execute; states missing from it are created through RepUtils.
		/// </summary>
		public RepStateInfo init_info;

		[Inject]
		public IRepInfoManager repInfoManager;
		[Inject]
		public ResourceProxy   resource;
		[Inject]
		public BrirerixObjectProvider BrirerixObjectProvider;
		[Inject]
		public IInjector       injector;



		public override void execute() {
			base.execute();

			foreach (var info in repInfoManager.items.Values) {
				var item_state = RepUtils.get_or_create_upgrade_state(init_info, info.itemId);

				if (item_state.decorIsReceived == false && BrirerixObjectProvider.GetCount(item_state.itemId) > 0) {
					// The command comes from the injector and runs synchronously inside the loop.
					var decorCom  = injector.GetInstance(typeof(ComRepItem_ReceiveDecor)) as ComRepItem_ReceiveDecor;
					decorCom.item_state = RepUtils.get_or_create_upgrade_state(init_info, info.itemId);
					decorCom.item_info  = info;
					decorCom.execute();
				}
			}
		}
	}

}

/*
 * Pairs a payment uid with an integer priority.
 */
namespace Brirerix.model.saleBeh {

		public class SalePriorityItem {

			public int PaymentUid;

			public int Priority;
		}

	}

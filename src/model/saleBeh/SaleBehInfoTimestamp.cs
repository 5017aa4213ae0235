/*
 * Sale behaviour record that adds one integer Timestamp to the base Type.
 */
namespace Brirerix.model.saleBeh {

		public class SaleBehInfoTimestamp : SaleBehInfoBase {
			public int Timestamp;
		}

	}

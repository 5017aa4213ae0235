/*
 * Sale behaviour record that adds one integer Lifetime to the base Type.
 */
namespace Brirerix.model.saleBeh {

		public class SaleBehInfoLifetime : SaleBehInfoBase {

			public int Lifetime;
		}

	}

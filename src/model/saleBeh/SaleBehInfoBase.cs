/*
 * Base class for sale behaviour records, holding only a Type string.
 */
namespace Brirerix.model.saleBeh {

		public class SaleBehInfoBase {
			
			public string Type;
		}

	}

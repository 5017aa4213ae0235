/*
 * String constants for sale behaviour kinds, of the same string type as SaleBehInfoBase.Type.
 */
namespace Brirerix.model.saleBeh {

		public class SaleBehTypes {
			public const string ALL_BOUGHT = "all_bought";
			public const string DISPLACE_GROUP = "displace_group";
			public const string JUST_ONE = "just_one";
			public const string LIFETIME = "lifetime";
			public const string TIMESTAMP = "timestamp";
		}

	}

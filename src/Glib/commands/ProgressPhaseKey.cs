/**
 * 加载阶段的key
 */

namespace Glib.commands {
	public struct ProgressPhaseKey {

		public string Key;
		public string Param;
		
		public static readonly ProgressPhaseKey DefaultPhase = new ProgressPhaseKey { Key ="Loading"};

		public bool IsEqual (ProgressPhaseKey p)
		{
			// Equality needs both Key and Param to match, so "Loading" with and without a Param
			// are different keys.
			return p.Key == Key && Param == p.Param;
		}

		public bool IsNull() {
			// A default-constructed struct has a null Key and so counts as null here.
			return string.IsNullOrEmpty(Key);
		}

		public static ProgressPhaseKey FactoryMethod(string key, string param = null) {
			return new ProgressPhaseKey { Key = key, Param = param };
		}

		public static ProgressPhaseKey Null ()
		{
			return new ProgressPhaseKey{Key = null, Param = null};
		}

		public override string ToString ()
		{
			// For example Key "Loading" and Param "3" give "Loading.3"; with no Param the result
			// is just "Loading".
			return string.IsNullOrEmpty(Param) ? Key : string.Format ("{0}.{1}", Key, Param);
		}

	}
}

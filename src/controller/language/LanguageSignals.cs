/*
 * Holds the parameterless LanguageChanged signal that subscribers share.
 */
using org.osflash.signals;

namespace Brirerix.controller.language {
	public class LanguageSignals {
		public Signal LanguageChanged = new Signal();
	}
}    

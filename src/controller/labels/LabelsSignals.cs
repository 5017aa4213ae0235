/*
 * Holds the HelpComplete signal, which label listeners share.
 */
using org.osflash.signals;
using Mivotix.Di;

namespace Brirerix.controller.labels {
	public class LabelsSignals {
		public Signal HelpComplete = new Signal();
	}

}

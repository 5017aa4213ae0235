/*
 * Holds the tutorial signals: one fired when the service starts, and two that carry a tutorial
 * key.
 */
namespace Brirerix.script {
	using System;
	using org.osflash.signals;

	public class ScriptSignals {
		public Signal TutorialServiceStart = new Signal();

		//arg: tutorial key
		public Signal<String> TutorialStopPrepared = new Signal<String>();

		//arg: tutorial key
		public Signal<String> TutorialRemoved = new Signal<String>();

		public ScriptSignals() {
		}
	}


}

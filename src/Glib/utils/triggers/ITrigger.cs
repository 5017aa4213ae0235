/*
 * Startable, resettable trigger whose OnComplete signal is typed with ITrigger.
 */
namespace Brirerix.Glib.utils.triggers {
	public interface ITrigger {
		void Start();
		void Reset();
		bool IsStarted();
		org.osflash.signals.Signal<ITrigger> OnComplete { get; }
	}
}

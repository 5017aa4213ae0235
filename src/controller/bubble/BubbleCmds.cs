/*
 * Resolves a `CmdShowBubble` through the injector, initializes it with the bubble data and
 * executes it.
 */
using Mivotix.Di;

namespace Brirerix.controller.bubble {
	public class BubbleCmds {
		[Inject]
		public IInjector Injector;

		public BubbleCmds() {}

		public void ShowBubble(BubbleData bubbleData) {
			Injector.GetInstance<CmdShowBubble>().Init(bubbleData).execute();
		}
	}
}

/*
 * Data passed to a skip popup: the target object, skip id, header, outline flag, and a signal
 * dispatched on skip.
 */
using Brirerix.objects;
using Brirerix.model.proxy.localizeText;
using org.osflash.signals;

namespace Brirerix.gui.controls.skip
{
    public class SkipPopupObserver
    {
        public BrirerixObjectModel Model;
        public int SkipId;
        public TextData Header;
        public bool ShowObjectOutline;
        public Signal SkipCallback = new Signal();
    }
}

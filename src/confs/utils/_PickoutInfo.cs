/*
 * Pickout entry holding a key and an array of handler strings, filled by ParserUtils and stored in
 * pickouts under its key.
 */
namespace Brirerix.confs.utils {
    public class _PickoutInfo {
        private string _key;

        private string[] _handlers;

        public _PickoutInfo() {
        }

        public virtual string key {
            get { return _key; }
            set { _key = value; }
        }

        public virtual string[] handlers {
            get { return _handlers; }
            set { _handlers = value; }
        }
    }
}

/*
 * Position data for one label view: strId, cell with an isCell flag, and x and y. All are plain
 * get/set properties with no checks.
 */
using Brirerix.items;

namespace Brirerix.confs.labels {
    public class LabelViewInfo
    {
        private int _strId;
        private int _cell;
        private bool _isCell;
        private int _x;
        private int _y;

        virtual public int strId { get { return _strId; } set { _strId = value; } }

        virtual public int cell { get { return _cell; } set { _cell = value; } }

        virtual public bool isCell { get { return _isCell; } set { _isCell = value; } }

        virtual public int x { get { return _x; } set { _x = value; } }

        virtual public int y { get { return _y; } set { _y = value; } }
    }
}

/*
 * Module info carrying a list of viewer items, empty when created.
 */
using Brirerix.confs;
using System.Collections.Generic;

namespace Brirerix.gameObjs.modules
{
    public class ViewerInfo : ObjectModuleInfo
    {
        public List<_ViewerInfoItem> items = new List<_ViewerInfoItem>();
    }
}

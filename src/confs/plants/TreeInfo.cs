/*
 * Tree data on top of MainModuleInfo: a time id, a use count and a list of input item points.
 */
using System.Collections.Generic;
using Brirerix.items;

namespace Brirerix.confs.plants {
	public class TreeInfo : MainModuleInfo {
        public int TimeId;
        public int UseCount;
        public List<ItemPoint> Input;
    }
}

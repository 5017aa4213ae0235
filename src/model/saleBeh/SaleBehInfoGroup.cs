/*
 * Sale behaviour record that carries a list of group names, each paired with an integer priority.
 */
using System.Collections.Generic;

namespace Brirerix.model.saleBeh {

		public class SaleBehInfoGroup : SaleBehInfoBase {
			public List<PriorityGroup> Groups = new List<PriorityGroup>();

		}

		public class PriorityGroup {
			public int Priority;
			public string Group;
		}
    }

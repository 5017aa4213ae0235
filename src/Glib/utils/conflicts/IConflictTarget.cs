using System.Collections.Generic;

namespace Glib.utils.conflicts
{
	/// <summary>
	/// Something that may not be active together with another target sharing one of its groups.
	/// </summary>
	public interface IConflictTarget
	{
		List<string> Groups { get; }
		int Priority { get; }
		double SubPriority { get; }
		bool HasConflict(List<string> other);
	}
}

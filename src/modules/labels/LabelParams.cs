/*
 * Base key for a label: its type field selects which label kind compares against it and which
 * controller handles it.
 */
namespace Brirerix.modules.labels
{
	public class LabelParams
	{
		public int type;

		public LabelParams()
		{
		}
	}
}

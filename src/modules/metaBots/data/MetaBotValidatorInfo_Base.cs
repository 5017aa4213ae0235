/*
 * Validate entry that keeps only its key as type; subclasses add their own parsing.
 */
namespace Brirerix.modules.metaBots.data
{
	public class MetaBotValidatorInfo_Base {
		public string type;

		public virtual void parse(global::Glib.xml.XML xml) {
			type = xml.GetAttribute("key");
		}
	}
}

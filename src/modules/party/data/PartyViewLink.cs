/*
 * Reads a view number (0 if absent) and a conditions string from an XML item, turning the string
 * into a ConditionsGroup through the injected factory.
 */
using Glib.xml;
using Brirerix.conditions;
using Mivotix.Di;

namespace Brirerix.modules.party.data
{
    public class PartyViewLink
    {
        public int view;
        public ConditionsGroup conditions;

        [Inject]
        public IConditionsFactory conditionsFactory;

        public virtual void parse(XML item)
        {
            view = item.GetAttributeInt("view", 0);
            conditions = conditionsFactory.fromString(item.GetAttribute("conditions", null));
        }
    }
}

/*
 * Turns one sale behaviour element into a SaleBehInfoBase subclass chosen by its key attribute,
 * then records that key on the result as Type. Known keys get dedicated parsers; any other key
 * yields a plain SaleBehInfoBase rather than an error.
 */
using System;
using Glib.xml;
using Brirerix.model.saleBeh;

namespace Brirerix.confs.parsers {
    public class ParserSaleBeh {
        public ParserSaleBeh() {}
        
        public SaleBehInfoBase Parse(XML xml) {
            if(xml == null) {
                // A null element is rejected up front instead of failing with a
                // NullReferenceException on GetAttribute.
                throw new ArgumentNullException("xml==null!");
            }

            var type = xml.GetAttribute("key");
            SaleBehInfoBase res = null;
            switch(type) {
                case "displace_group":
                    res = parseDisplaceGroup(xml);
                    break;
                // lifetime and timestamp both read the same time attribute and differ only in the
                // class they produce.
                case "lifetime":
                    res = parseLifetime(xml);
                    break;
                case "timestamp":
                    res = parseTimestamp(xml);
                    break;
                default:
                    res = new SaleBehInfoBase();
                    break;
            }

            if(res == null) {
                throw new ArgumentException("Unknown type! type=" + type);
            }

            res.Type = type;
            
            return res;
        }
        
        private SaleBehInfoBase parseLifetime(XML xml) {
            return new SaleBehInfoLifetime() {
                Lifetime = xml.GetAttributeInt("time", 0)
            };
        }
        
        private SaleBehInfoBase parseTimestamp(XML xml) {
            return new SaleBehInfoTimestamp() {
                Timestamp = xml.GetAttributeInt("time", 0),
            };
        }
        
        private SaleBehInfoBase parseDisplaceGroup(XML xml) {
            var res = new SaleBehInfoGroup();
            var groupxmls = xml.GetChildren("group");
            // Each group child becomes a PriorityGroup, added in document order; priorities are
            // read but not sorted here.
            foreach(XML groupxml in groupxmls) {
                var group = new PriorityGroup();
                group.Group = groupxml.GetAttribute("group");
                group.Priority = groupxml.GetAttributeInt("priority", 0);
                res.Groups.Add(group);
            }

            return res;
        }
    }
}

/*
 * Holds a sound key, one or more links and a default flag, built from raw strings or from an XML
 * element's key and link or links attributes; link picks one entry at random when there are
 * several.
 */
using Glib.xml;
using System.Collections.Generic;

namespace Brirerix.confs {
    public class SoundLink {
        private string _key;
        private List<string> _links = new List<string>();
        private bool _isDefault = true;
        public static SoundLink factoryMethod(string key, string links, bool isDefault) {
            return new SoundLink() {
                _key = key,
                _links = new List<string>(links.Split(
                    new char[] {','}
                )),
                _isDefault = isDefault,
            };
        }

        public static SoundLink factoryMethod2(XML xml, bool isDefault) {
            string key = xml.GetAttribute("key");
            // link is checked first, so when both attributes exist links is ignored.
            string links = xml.HasAttribute("link") ? xml.GetAttribute("link") : xml.GetAttribute("links");
            return factoryMethod(key, links, isDefault);
        }

        public virtual string key {
            get { return _key; }
        }

        public virtual List<string> links {
            get { return _links; }
        }

        public virtual string link {
            get { 
                if(_links == null || _links.Count == 0) {
                    return null;
                }
                if(_links.Count == 1) {
                    return _links[0];
                }
                // Scales the random value by the count and truncates, e.g. 3 links and a value of
                // 0.5 give index 1; the Min clamp keeps the index valid should the product reach
                // Count.
                int index = (int)(Mat.Random() * _links.Count);
                return _links[System.Math.Min(index, _links.Count - 1)];
            }
        }
        public virtual bool isDefault {
            get { return _isDefault; }
        }
    }
}

/*
 * Fills the injected LevelsProxy from one XML document. Each level node goes into Levels under its
 * own index, and each child of postings adds its value attribute to Postings in document order.
 */
using Glib.initApp;
using Glib.xml;
using Brirerix.model.proxy;
using Mivotix.Di;

namespace Brirerix.confs.parsers
{
    public class ParserLevels : IXMLParser
    {
        [Inject]
        public LevelsProxy levelInfo;

        public ParserLevels()
        {
        }

        public void parse(XML xml, string id)
        {
            foreach (var levelInfoXML in xml.GetChild("levels").GetChildren("level"))
            {
                // When LevelInfo.fromXML returns null, the level is skipped rather than stored.
                LevelInfo levelInfoXML_Parsed = LevelInfo.fromXML(levelInfoXML);

                // Levels is keyed by the parsed index, so a later level with the same index
                // replaces the earlier one.
                if(levelInfoXML_Parsed != null)
                    levelInfo.Levels[levelInfoXML_Parsed.index] = levelInfoXML_Parsed;
            }

            foreach (var posting in xml.GetChild("postings").GetChildren("*"))
            {
                var value = posting.GetAttribute("value");
                
                // Postings is only appended to and never cleared here, so parsing again adds the
                // entries a second time.
                levelInfo.Postings.Add(value);
            }

        }
    }
}

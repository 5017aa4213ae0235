/*
 * Builds one SoundData per item element and stores it in the injected SoundProxy under the id
 * attribute, taking bundle, asset, volume, audio type and duplicate handling from the element's
 * attributes.
 */
using System;
using Glib.initApp;
using Mivotix.Di;
using Brirerix.model.proxy.sound;
using Glib.xml;
using Brirerix.sound;

namespace Brirerix.confs.parsers {
    public class ParserSound : IXMLParser {
        private const string Object = "object";
        private const string Ui = "ui";
        private const string Music = "music";
        
        [Inject]
        public SoundProxy SoundProxy;

        public void parse(XML xml, string xmlId) {
            foreach(XML xmlItem in xml.GetChildren("item")) {
                var id = xmlItem.GetAttribute("id");
                var soundInfo = new SoundData();
                soundInfo.AssetBundleName = xmlItem.GetAttribute("bundle");
                soundInfo.AssetId =xmlItem.GetAttribute("asset");
                // Volume is 1 when the attribute is absent.
                soundInfo.Volume = xmlItem.HasAttribute("volume") ? xmlItem.GetAttributeFloat("volume", 0f) : 1f;

                // object, ui and music map to their own audio types; any other value, including a
                // missing type, falls back to Sound.
                switch(xmlItem.GetAttribute("type")) {
                    case Object:
                        soundInfo.Types = AudioTypes.Sound;
                        break;
                    case Ui:
                        soundInfo.Types = AudioTypes.UiSound;
                        break;
                    case Music:
                        soundInfo.Types = AudioTypes.Music;
                        break;
                    default:
                        soundInfo.Types = AudioTypes.Sound;
                        break;
                }

                // IgnoreDuplicate is true only when the attribute is present and reads as true.
                soundInfo.IgnoreDuplicate = xmlItem.HasAttribute("ignore_duplicate") && xmlItem.GetAttributeBoolean("ignore_duplicate", false);
                SoundProxy.Sounds[id] = soundInfo;
            }
        }
    }
}

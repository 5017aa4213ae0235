/*
 * Loads a manifest text file and records, for each asset key listed, a 32-bit number in the asset
 * proxy's AssetsHash. Each line holds a key and a value separated by the first colon. Lines that
 * are empty or have no colon are skipped, and the value's carriage returns are removed before
 * parsing. The load uses the key "config_manifest" under AppPath.DataRoot and is flagged not to
 * use cache.
 */
using Glib.utils.loader;
using Brirerix.assets;
using Brirerix.confs.utils;
using Brirerix.Glib.assets;
using System;

namespace Brirerix.initApp {
    public class CmdLoadConfigManifest : TextFileLoader {
        private string _path;
        public CmdLoadConfigManifest() {
            Path = new FilePath() {
                Key = "config_manifest",
                Url = AppPath.DataRoot + "config_manifest.txt",
                UseCache = false
            };
        }

        protected override int _getErrorCode() {
            return 11;
        }

        protected override void parseResult(String result) {
            string[] files = result.Split('\n');

            foreach (string file in files) {
                if (!string.IsNullOrEmpty(file)) {
                    int separatorPos = file.IndexOf(':');
                    if (separatorPos != -1) {
                        string key = file.Substring(0, separatorPos);
                        // Everything after the first colon is the value, so a key never contains a
                        // colon. Example: "item:42\r" gives key "item" and value 42. UInt32.Parse
                        // throws on text that is not a number or is out of range.
                        string value = file.Substring(separatorPos + 1, file.Length - separatorPos - 1).Replace("\r", string.Empty);
                        AssetsInstance.AssetProxy.AssetsHash[key] = UInt32.Parse(value);
                    }
                }
            }
        }
    }
}

/*
 * Turns one JSON localisation source into text entries in LocalizeTextProxy for one language.
 * Every top-level key gets the source key prefixed by LocalizeTextUtils.GetFullKey. A string value
 * becomes a single LocalizeTextValue, and an object value becomes a LocalizeTextRes that holds one
 * variant per attribute key. Both paths run their text through stringToTextValue, which strips
 * attribute specs out of the {placeholder} markers and keeps them in InParams.
 */
using Glib.initApp;
using Brirerix.model.proxy;
using Brirerix.model.proxy.language;
using Brirerix.model.proxy.localizeText;
using SimpleJSON;
using System;
using System.Collections.Generic;
using Mivotix.Di;

namespace Brirerix.confs.parsers
{
    public class ParserLocalizeText
    {
        [Inject]
        public LocalizeTextProxy LocalizeTextProxy;

        public ParserLocalizeText()
        {
        }

        private const string CASE = "case";

        private const string COUNT = "count";

        /// <summary>
        /// Формат сложный. Должен cлужить для проверки локализации елементов.
        /// {
        /// "ipad_410": "iPad 4 [em]10[/em]",
        /// "text":
        ///{ "value": "text [b]text[/b] text",
        /// "attributes": [
        /// { "count:few,case:nom": "Few keys" }
        /// { "count:many,case:nom": "Many keys"}
        ///] },
        /// { "value": "text [b]text[/b] text {value}" }  
        ///}
        /// </summary>
        public void Parse(LanguageTypes languageType, string sourceKey, string source)
        {
            // A missing key or an empty source adds nothing.
            if (String.IsNullOrEmpty(sourceKey) || String.IsNullOrEmpty(source))
                return;

            JSONNode parsed = JSON.Parse(source);

            foreach (KeyValuePair<string, JSONNode> kvp in parsed.Linq)
            {
                string key = kvp.Key;
                JSONNode valueSource = kvp.Value;

                string fullKey = LocalizeTextUtils.GetFullKey(sourceKey, key);

                // Plain strings have no variants; objects are read as attribute-keyed variants, as
                // in the summary above.
                if (valueSource.IsString)
                {
                    LocalizeTextProxy.AddText(languageType, fullKey, stringToTextValue(valueSource.Value));
                } 
                else
                {
                    LocalizeTextProxy.AddText(languageType, fullKey, initTextRes(valueSource));
                }
            }


        }


        private LocalizeTextRes initTextRes(JSONNode valueSource)
        {
            LocalizeTextRes result = new LocalizeTextRes()
            {
                TargetValue = new List<LocalizeTextRes.TextValue>()
            };
            
            // Each property name is an attribute spec and its value is the text. For example,
            // "count:few,case:nom": "Few keys" becomes one TextValue with Case "nom", CountKey
            // "few" and the value "Few keys".
            foreach (KeyValuePair<string, JSONNode> kvp in valueSource.Linq)
            {
                string key = kvp.Key;
                JSONNode value = kvp.Value;

                LocalizeTextRes.TextValue textValue = new LocalizeTextRes.TextValue()
                {
                    Value = stringToTextValue(value.Value),
                    Attributes = stringToTextAttributes(key)
                };
                result.TargetValue.Add(textValue);
            }
        
            return result;
        }

        /// <summary>
        /// Scans for {key} or {key|name:value,...} markers and records each key in InParams, with
        /// its attributes or null. It then rewrites the marker to a bare {key}. For example, "Got
        /// {n|count:many,case:gen} keys" yields InParams["n"] with CountKey "many" and Case "gen",
        /// and the Value "Got {n} keys".
        /// </summary>
        private LocalizeTextValue stringToTextValue(String source)
        {
            //Find {params}
            
            var keyPosition = source.IndexOf("{");

            // Text with no brace is returned as it is, and InParams stays null.
            if(keyPosition == -1)
            {
                return new LocalizeTextValue()
                {
                    Value = source
                };

            }

            LocalizeTextValue result;

            result = new LocalizeTextValue();

            while (keyPosition != -1)
            {
                // Expects a closing brace after each opening one, because the key is cut out
                // between the two.
                var keyEndPosition = source.IndexOf("}", keyPosition + 1);

                var key = source.Substring(keyPosition + 1, keyEndPosition - keyPosition - 1); //Parsing {key|key:value,key:value}

                var keyParams = key.Split('|');

                var keyValue = keyParams[0];

                if(result.InParams == null)
                {
                    result.InParams = new Dictionary<string, LocalizeTextAttributes?>();
                }

                // A marker with no attribute part is still listed, with a null value, so callers
                // can see which keys the text needs.
                result.InParams[keyValue] = null;

                if (keyParams.Length > 1)
                {
                    var keyAttributes = keyParams[1].Split(',');

                    LocalizeTextAttributes attributes;
                    attributes = new LocalizeTextAttributes();

                    foreach (var keyAttribute in keyAttributes)
                    {
                        var keyValues = keyAttribute.Split(':');

                        var param = keyValues[0];
                        // Every attribute must be written as name:value. Names other than case and
                        // count are read but ignored by the switch.
                        var paramValue = keyValues[1];


                        switch (param)
                        {
                            case "case":
                                attributes.Case = paramValue;
                                break;
                            case "count":
                                attributes.CountKey = paramValue;
                                break;
                        }

                    }

                    result.InParams[keyValue] = attributes;
                }

                // Replace changes every copy of the same marker at once. Because the text only
                // gets shorter after the current brace, searching again from keyPosition + 1 finds
                // the next marker.
                source = source.Replace("{" + key + "}", "{" + keyValue + "}");
                keyPosition = source.IndexOf("{", keyPosition + 1);
            }

            result.Value = source;
            return result;
        }

        /// <summary>
        /// Parses a variant key such as "count:few,case:nom" into attributes. It uses the same
        /// name:value rules and ignores unknown names, just as the inline marker parsing does.
        /// </summary>
        private LocalizeTextAttributes stringToTextAttributes(String source)
        {
            LocalizeTextAttributes result;

            result = new LocalizeTextAttributes();

            var keyParams = source.Split(',');

            foreach (var keyAttribute in keyParams)
            {
                var keyValues = keyAttribute.Split(':');

                var param = keyValues[0];
                var paramValue = keyValues[1];


                switch (param)
                {
                    case "case":
                        result.Case = paramValue;
                        break;
                    case "count":
                        result.CountKey = paramValue;
                        break;
                }

            }
         
            return result;
        }
    }
}

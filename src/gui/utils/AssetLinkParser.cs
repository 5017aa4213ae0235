/*
 * Reads every "link" child of a config XML into the shared AssetLinkProxy.Links table, one
 * AssetLink per "key" attribute. Each entry is checked by Validate before it is stored. An invalid
 * entry throws, which stops the rest of that parse call.
 */
using System;
using Brirerix.confs.addrInfo;
using Brirerix.utils;
using Glib.initApp;
using Glib.xml;
using SimpleJSON;
using UnityEngine;

namespace Brirerix.gui.utils
{
    public class AssetLinkParser : IXMLParser
    {
        public void parse(XML xml, string id)
        {
            foreach ( var itemXml in xml.GetChildren("link") )
            {
                string key = itemXml.GetAttribute("key");
                AssetLink link = new AssetLink();
                link.Asset = itemXml.GetAttribute("asset");
                if(itemXml.HasAttribute("bundle"))
                    link.Bundle = itemXml.GetAttribute("bundle");
                // An atlas attribute replaces any bundle attribute with the atlas's resolved
                // bundle name. TrueBundleName still ignores _bundle while an atlas name is set.
                if (itemXml.HasAttribute("atlas"))
                {
                    link.AtlasName = itemXml.GetAttribute("atlas");
                    link.Bundle = Atlases.GetAtlasBundleNameWithVariant(link.AtlasName);
                }

                AssetType assetType;
                // Matching is case-insensitive. On a missing or unknown type, the result is
                // ignored and assetType keeps its default value.
                Enum.TryParse(itemXml.GetAttribute("type"), true, out assetType);
                link.AssetType = assetType;
                // Validation runs before the store, so the duplicate check sees only entries from
                // earlier elements.
                Validate(link, key);
                AssetLinkProxy.Links[key] = link;
            }
        }

        /// <summary>
        /// The empty-key check comes first because GetLink uses the key in a dictionary lookup,
        /// which would throw on null. A stored key counts as a duplicate only when its link is not
        /// IsNull().
        /// </summary>
        void Validate(AssetLink link, string key)
        {
            if (string.IsNullOrEmpty(key))
                throw new Exception("AssetLinkParser:: assetKey can not be null");
            if (string.IsNullOrEmpty(link.Asset))
                throw new Exception("AssetLinkParser:: AssetLink.asset can not be null");
            if (string.IsNullOrEmpty(link.AssetType.ToString()) )
                throw new Exception(string.Format("AssetLinkParser:: AssetLink.AssetType can not be \"{0}\"", link.AssetType));
            if ( AssetLinkProxy.GetLink(key).IsNull() == false )
                throw new Exception(string.Format("AssetLinkParser:: duplicate assetLink key={0}", key));
        }
    }
}

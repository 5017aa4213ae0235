/*
 * Holds a process-wide table of asset links by string key, filled by AssetLinkParser. GetLink
 * returns AssetLink.Null for an unknown key, so callers test IsNull() instead of catching.
 */
using System.Collections.Generic;
using Brirerix.confs.addrInfo;
using Brirerix.model.items;
using Brirerix.model.provider;
using SimpleJSON;
using UnityEngine;

namespace Brirerix.gui.utils
{
    public static class AssetLinkProxy
    {
        public static readonly Dictionary<string, AssetLink> Links = 
            new Dictionary<string, AssetLink>();

        public static AssetLink GetLink(string key)
        {
            return Links.ContainsKey(key) ? Links[key] : AssetLink.Null;
        }

        public static void Clear()
        {
            Links.Clear();
        }
    }
}

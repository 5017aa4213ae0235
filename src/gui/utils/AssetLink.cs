/*
 * Describes one loadable asset as an asset name plus either a plain bundle or an atlas, and builds
 * a lookup key from those parts. Setters drop the cached key, and Key rebuilds it on the next
 * read. FromXML and FromJSON read the same attribute names, "atlas", "bundle" and "value". The
 * factory methods and the Null and Na properties give ready-made links. AssetLinkKeys holds the
 * string keys used to look links up in AssetLinkProxy.
 */
using Brirerix.confs.addrInfo;
using Brirerix.model.provider;
using Glib.initApp;
using Glib.xml;
using SimpleJSON;
using UnityEngine;

namespace Brirerix.gui.utils
{
    /// <summary>
    /// AssetLink is a struct, so assigning or returning it copies every field, including _key and
    /// _keyIsValid. A setter or a Key cache update on a copy never reaches the original.
    /// </summary>
    public struct AssetLink
    {
        public AssetType AssetType;
        private string _bundle;
        private string _atlasName;
        private string _asset;
        /// <summary>
        /// Set to false by each setter of Bundle, AtlasName and Asset, so the next Key read
        /// rebuilds _key. AssetType is not part of the key.
        /// </summary>
        private bool _keyIsValid;
        private string _key;

        /// <summary>
        /// When an atlas name is set, the bundle comes from the atlas lookup and _bundle is
        /// ignored. Otherwise _bundle is resolved through the bundle variant lookup.
        /// </summary>
        public string TrueBundleName
        {
            get { return string.IsNullOrEmpty(_atlasName) ? BundleVariants.GetBundleNameWithVariant(_bundle) : Atlases.GetAtlasBundleNameWithVariant(_atlasName); }
        }

        /// <summary>
        /// Returns the raw _bundle without variant resolution.
        /// </summary>
        public string BundleNameOnlyForEditorMode
        {
            get { return _bundle; }
        }

        /// <summary>
        /// Write-only. Readers go through TrueBundleName or BundleNameOnlyForEditorMode.
        /// </summary>
        public string Bundle
        {
            set
            {
                _bundle = value; 
                _keyIsValid = false;
            }
        }

        public string AtlasName
        {
            get { return _atlasName; }
            set
            {
                _atlasName = value;
                _keyIsValid = false;
            }
        }

        public string Asset
        {
            get { return _asset; }
            set
            {
                _asset = value;
                _keyIsValid = false;
            }
        }

        /// <summary>
        /// Parts are joined with no separator. For bundle name T, atlas A and asset X the key is
        /// "TAX"; with no atlas it is "TX".
        /// </summary>
        public string Key
        {
            get
            {
                if (_key == null || !_keyIsValid)
                {
                    _keyIsValid = true;
                    // The cached key is cleared before this early return, so a null result is
                    // rebuilt on the next read.
                    if (TrueBundleName == null || (AtlasName == null && Asset == null)) { _key = null; return null; }
                    _key = AtlasName != null ? string.Format("{0}{1}{2}", TrueBundleName, AtlasName, Asset) : string.Format("{0}{1}", TrueBundleName, Asset);
                }
                return _key;
            }
        }

        /// <summary>
        /// An "atlas" attribute wins over "bundle". The atlas lookup supplies both AtlasName and
        /// Bundle. Any missing attribute leaves its field null.
        /// </summary>
        public static AssetLink FromXML(XML xml, AssetType assetType)
        {
            if (xml == null) return AssetLink.Null;
            var a = new AssetLink {AssetType = assetType};
            if (xml.HasAttribute("atlas"))
            {
                var atlas = Atlases.GetAtlas(xml.GetAttribute("atlas"));
                a.AtlasName = atlas.Name;
                a.Bundle = atlas.Bundle;
            }else if (xml.HasAttribute("bundle"))
            {
                a.Bundle = xml.GetAttribute("bundle");
            }
            if (xml.HasAttribute("value")) a.Asset = xml.GetAttribute("value");
            return a;
        }

        /// <summary>
        /// Follows the same rules as FromXML, reading JSON fields instead of XML attributes.
        /// </summary>
        public static AssetLink FromJSON(JSONNode jsonNode, AssetType assetType)
        {
            if (jsonNode == null || jsonNode.IsNull) return AssetLink.Null;
            var a = new AssetLink { AssetType = assetType };
            if (jsonNode["atlas"] != null)
            {
                var atlas = Atlases.GetAtlas(jsonNode["atlas"]);
                a.AtlasName = atlas.Name;
                a.Bundle = atlas.Bundle;
            }
            else if (jsonNode["bundle"] != null)
            {
                a.Bundle = jsonNode["bundle"];
            }
            if (jsonNode["value"] != null)
            {
                a.Asset = jsonNode["value"];
            }
            return a;
        }
        
        /// <summary>
        /// Two null keys count as equal, and one null key against a non-null key does not.
        /// </summary>
        public bool IsEquals(string key)
        {
            if (Key == null && key == null) return true;
            if (Key == null || key == null) return false;
            return Key == key;
        }

        /// <summary>
        /// For example, Asset "x" with no atlas name and an empty TrueBundleName gives true.
        /// TrueBundleName is resolved through the variant lookups, so the result depends on them.
        /// </summary>
        public bool IsNull()
        {
            return string.IsNullOrEmpty(Asset) || (string.IsNullOrEmpty(AtlasName) && string.IsNullOrEmpty(TrueBundleName));
        }

        public static AssetLink GameObjectFactoryMethod(string bundleName, string assetName)
        {
            var assetLink = new AssetLink { Bundle = bundleName, Asset = assetName};
            assetLink.AssetType = AssetType.GameObject;
            return assetLink;
        }

        /// <summary>
        /// Only the atlas name is set and Asset stays null, so IsNull() is true for this link. Key
        /// is built from bundle and atlas name alone.
        /// </summary>
        public static AssetLink AtlasFactoryMethod(string atlas)
        {
            var assetLink = new AssetLink { AtlasName = atlas };
            assetLink.AssetType = AssetType.Image;
            return assetLink;
        }

        public static AssetLink TextureFactoryMethod(string bundleName, string assetName)
        {
            var assetLink = new AssetLink { Bundle = bundleName, Asset = assetName };
            assetLink.AssetType = AssetType.Image;
            return assetLink;
        }

        /// <summary>
        /// The bundle is stored, but TrueBundleName ignores it while the atlas name is non-empty.
        /// </summary>
        public static AssetLink ImageFactoryMethod(string bundleName, string assetName, string atlasName)
        {
            var assetLink = new AssetLink { Bundle = bundleName, Asset = assetName, AtlasName = atlasName };
            assetLink.AssetType = AssetType.Image;
            return assetLink;
        }
        public static AssetLink ImageFactoryMethod(string assetName, string atlasName)
        {
            var assetLink = new AssetLink { Asset = assetName, AtlasName = atlasName };
            assetLink.AssetType = AssetType.Image;
            return assetLink;
        }

        /// <summary>
        /// Each read returns a new default value: all strings are null and AssetType has its
        /// default.
        /// </summary>
        public static AssetLink Null
        {
            get { return new AssetLink();}
        }

        public static AssetLink Na
        {
            get { return new AssetLink{AtlasName = Atlases.IconsElements,Asset = "na"};}
        }
    }

    /// <summary>
    /// Const members are copied into calling code at compile time, while static readonly ones are
    /// read at run time. BalancerComplete and OrderComplete hold the same string, so both find the
    /// same link.
    /// </summary>
    public static class AssetLinkKeys
    {
        public const string BuildIcon = "buildIcon";
        public const string BoxIcon = "BoxIcon";
        public const string AcademyIcon = "AcademyIcon";
        public const string OrderNew = "OrderNew";
        public const string OrderComplete = "OrderComplete";
        public const string BalancerComplete = OrderComplete;
        public const string BalancerNew = "BalancerNew";
        public static readonly string UIOwl = "UIOwl";
        public static readonly string UIOwlFace = "UIOwlFace";
        public static readonly string UIGypsy = "UIGypsy";
        public static readonly string UIGypsyFace = "UIGypsyFace";
        public static readonly string UIGingerbread = "UIGingerbread";
        public static readonly string UIFairymother = "UIFairymother";
        public static readonly string UIGingerbreadFace = "UIGingerbreadFace";
        public static readonly string WindowSerialCraft = "WindowSerialCraft";
        public static readonly string WindowLevelUp = "WindowLevelUp";
        public static readonly string WindowMaxLvl = "WindowMaxLvl";
        public static readonly string UiNotif1 = "UiNotif1";
        public static readonly string UiNotif2 = "UiNotif2";
    }
}

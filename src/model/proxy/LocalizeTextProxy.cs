/*
 * Front end to one LocalizeTextStorage per language. A write creates the language's storage on
 * first use. Clear and Remove do nothing for a language with no storage. Every GetText overload
 * funnels into getText. A missing language or key yields the shared empty value, not null. The
 * MultiLocalizeTextAttributes overload first picks the attributes given for the requested
 * language.
 */
using System.Collections.Generic;
using Glib.utils;
using Brirerix.model.proxy.language;
using Brirerix.model.proxy.localizeText;

namespace Brirerix.model.proxy {
  public class LocalizeTextProxy {
    /// <summary>
    /// LocalizeTextValue is a struct, so each return hands out a copy of this shared value.
    /// </summary>
    private LocalizeTextValue? _empty = new LocalizeTextValue { Value = string.Empty };
    private Dictionary<LanguageTypes, LocalizeTextStorage> _storages = new Dictionary<LanguageTypes, LocalizeTextStorage> ();

    private LocalizeTextValue? getText (LanguageTypes languageType, string key, LocalizeTextAttributes? attributes = null) {
      var storage = _storages.Get (languageType);
      if (storage == null) {
        return _empty;
      }
      var val = storage.GetText (key, attributes);

      // storage.GetText returns null for unknown keys, and it throws for a rich entry that has no
      // variants.
      if (!val.HasValue) {
        val = _empty;
      }
      return val;

    }

    public LocalizeTextValue? GetText (LanguageTypes languageType, string key) {
      return getText (languageType, key, null);
    }

    public LocalizeTextValue? GetText (LanguageTypes languageType, string key, LocalizeTextAttributes? attributes) {
      return getText (languageType, key, attributes);
    }

    public LocalizeTextValue? GetText (LanguageTypes languageType, string key, MultiLocalizeTextAttributes attributes) {
      // A null MultiLocalizeTextAttributes means no attributes, so the storage's default case and
      // count apply.
      return getText (languageType, key, attributes != null ? attributes.GetTargetParams (languageType) : null);
    }

    public void AddText (LanguageTypes languageType, string key, string value) {
      getStorage (languageType).AddText (key, value);
    }

    public void AddText (LanguageTypes languageType, string key, LocalizeTextValue? value) {
      getStorage (languageType).AddText (key, value);
    }

    public void AddText (LanguageTypes languageType, string key, LocalizeTextRes res) {
      getStorage (languageType).AddText (key, res);
    }

    /// <summary>
    /// With initIfNotExist false, a missing language would not be created; the callers here all use
    /// the default of true.
    /// </summary>
    private LocalizeTextStorage getStorage (LanguageTypes languageType, bool initIfNotExist = true) {
      if (!_storages.ContainsKey (languageType) && initIfNotExist) {
        _storages[languageType] = new LocalizeTextStorage { LanguageType = languageType };
      }
      return _storages.Get (languageType);
    }

    public void Clear (LanguageTypes languageType) {
      if (_storages.ContainsKey (languageType)) {
        _storages[languageType].ClearAll ();
      }
    }

    public void Remove (LanguageTypes languageType, string key) {
      if (_storages.ContainsKey (languageType)) {
        _storages[languageType].Remove (key);
      }
    }
  }
}

/*
 * Stores one language's texts under string keys, either as plain values or as LocalizeTextRes
 * entries with attributed variants. GetText checks plain texts first, so a key present in both
 * maps returns the plain text. A rich entry resolves to its first variant whose case and count
 * both match, or else to its first variant. A request without a case or count matches against
 * DefaultCase and DefaultCountKey.
 */
using System;
using System.Collections.Generic;
using Brirerix.model.proxy.language;

namespace Brirerix.model.proxy.localizeText {
  public class LocalizeTextStorage {
    private Dictionary<string, LocalizeTextValue?> _simpleText = new Dictionary<string, LocalizeTextValue? > ();
    private Dictionary<string, LocalizeTextRes> _advText = new Dictionary<string, LocalizeTextRes> ();
    public LanguageTypes LanguageType;

    public string DefaultCase = LocalizeCaseConst.DEFAULT;
    public string DefaultCountKey = LocalizeCountConst.DEFAULT;

    public LocalizeTextValue? GetText (string key, LocalizeTextAttributes? attributes = null) {
      LocalizeTextValue? simpleValue;

      var find_result = _simpleText.TryGetValue (key, out simpleValue);
      if (find_result) {
        return simpleValue;
      }

      LocalizeTextRes textRes;
      find_result = _advText.TryGetValue (key, out textRes);
      if (find_result) {
        // A rich entry with no variants is rejected when it is read, not when it is added.
        if (textRes.TargetValue == null || textRes.TargetValue.Count == 0) {
          throw new ArgumentException ("v.TargetValue==null || v.TargetValue.Count==0 key" + key);
        }
        return getAdvText (textRes, attributes);
      }

      return null;
    }

    private LocalizeTextValue? getAdvText (LocalizeTextRes res, LocalizeTextAttributes? attributes = null) {
      foreach (var textValuePair in res.TargetValue) {
        // Variant order matters: the first match wins, and with no match the first variant is
        // returned whatever its attributes.
        if (filterCase (textValuePair, attributes) && filterCount (textValuePair, attributes)) {
          return textValuePair.Value;
        }
      }
      return res.TargetValue[0].Value;
    }

    private bool filterCount (LocalizeTextRes.TextValue textValue, LocalizeTextAttributes? attributes) {
      // With no requested count, a variant that has a count key passes only if that key is
      // DefaultCountKey, and a variant without one always passes; so an empty request picks "one"
      // over "two".
      if (!attributes.HasValue || attributes.Value.CountKey == null) {
        return textValue.Attributes.HasValue && !string.IsNullOrEmpty (textValue.Attributes.Value.CountKey) ?
          textValue.Attributes.Value.CountKey == DefaultCountKey :
          true;
      }

      // A requested count rejects variants with no attributes. An empty requested CountKey counts
      // as a real key, unlike an empty Case in filterCase, so it matches only variants whose
      // CountKey is also empty.
      if (!textValue.Attributes.HasValue) {
        return false;
      }

      return textValue.Attributes.Value.CountKey == attributes.Value.CountKey;
    }

    private bool filterCase (LocalizeTextRes.TextValue textValue, LocalizeTextAttributes? attributes) {
      // Mirrors filterCount, except that a null or empty requested Case both mean no request.
      if (!attributes.HasValue || string.IsNullOrEmpty (attributes.Value.Case)) {
        return textValue.Attributes.HasValue && !string.IsNullOrEmpty (textValue.Attributes.Value.Case) ?
          textValue.Attributes.Value.Case == DefaultCase :
          true;
      }

      if (!textValue.Attributes.HasValue) {
        return false;
      }

      return textValue.Attributes.Value.Case == attributes.Value.Case;
    }

    /// <summary>
    /// A plain text stored under a key leaves any rich entry under that key in place, and GetText
    /// then shadows it.
    /// </summary>
    public void AddText (string key, string value) {
      if (string.IsNullOrEmpty (key)) {
        throw new ArgumentException ("string.IsNullOrEmpty(key)");
      }

      if (value == null) {
        throw new ArgumentException ("value==null");
      }

      _simpleText[key] = new LocalizeTextValue { Value = value };
    }

    public void AddText (string key, LocalizeTextValue? value) {
      if (string.IsNullOrEmpty (key)) {
        throw new ArgumentException ("string.IsNullOrEmpty(key)");
      }

      if (!value.HasValue) {
        throw new ArgumentException ("value==null");
      }

      // A value whose inner string is null is rejected; an empty string is accepted.
      if (value.Value.Value == null) {
        throw new ArgumentException ("value.Value.Value==null");
      }

      _simpleText[key] = value;
    }

    public void AddText (string key, LocalizeTextRes res) {
      if (string.IsNullOrEmpty (key)) {
        throw new ArgumentException ("string.IsNullOrEmpty(key)");
      }

      if (res == null) {
        throw new ArgumentException ("value==null");
      }

      _advText[key] = res;
    }

    public void ClearAll () {
      _simpleText.Clear ();
      _advText.Clear ();
    }

    /// <summary>
    /// Removes the key from both maps; a missing key is not an error.
    /// </summary>
    public void Remove (string key) {
      if (string.IsNullOrEmpty (key)) {
        throw new ArgumentException ("string.IsNullOrEmpty(key)");
      }

      _simpleText.Remove (key);
      _advText.Remove (key);
    }
  }
}

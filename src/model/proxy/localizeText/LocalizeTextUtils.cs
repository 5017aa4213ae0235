/*
 * Static helpers that build TextData and LocalizeTextInParams for localized lookups. A text link
 * becomes a full key of the form bundleKey + "." + textLink, with "UI" as the stock bundle.
 * Positional parameters are keyed n1, n2 and so on. Two attribute sets merge field by field.
 * GetCountKey chooses the plural-form key for a language and a count.
 */
using System;
using System.Collections.Generic;
using Brirerix.model.proxy.language;

namespace Brirerix.model.proxy.localizeText {
  public class LocalizeTextUtils {
    public static LocalizeTextInParams? InitInParam (string paramKey, string simpleValue) {
      return new LocalizeTextInParams { SimpleValue = simpleValue, Key = paramKey };
    }

    public static LocalizeTextInParams? InitInParam (string paramKey, TextData textData) {
      if (textData == null) {
        throw new ArgumentNullException ("textData==null");
      }

      string link = null;
      // A TextData without a link gives a parameter whose Link is null and which carries only its
      // literal Value.
      if (!string.IsNullOrEmpty (textData.TextLink)) {
        link = GetFullKey (textData.BundleKey, textData.TextLink);
      }
      var param = new LocalizeTextInParams {
        Key = paramKey, SimpleValue = textData.Value, Link = link, LinkAttributes = textData.Attributes, LinkParams = textData.InParams
      };
      return param;
    }

    public static TextData GetTextDataByValue (string value) {
      return new TextData { Value = value };
    }

    public static TextData GetTextData (string bundleKey, string textLink) {
      return new TextData { TextLink = textLink, BundleKey = bundleKey };
    }

    public static TextData GetUITextData (string textLink) {
      return GetTextData ("UI", textLink);
    }

    /// <summary>
    /// Each argument becomes a literal value under keys n1, n2 and so on, and a null argument
    /// becomes the text "null"; for example, [5, null] gives n1="5" and n2="null".
    /// </summary>
    public static TextData GetTextDataWithSimpleParams (string bundleKey, string textLink, object[] inParams = null) {
      var textData = new TextData { TextLink = textLink, BundleKey = bundleKey };
      if (inParams != null && inParams.Length > 0) {
        textData.InParams = new Dictionary<string, LocalizeTextInParams? > ();
        var keyIndex = 1;
        foreach (var param in inParams) {
          var key = "n" + keyIndex;
          var strParam = param != null ? param.ToString () : "null";
          textData.InParams[key] = new LocalizeTextInParams { SimpleValue = strParam, Key = key };
          ++keyIndex;
        }
      }
      return textData;
    }

    public static TextData GetTextDataWithLinkParams (string bundleKey, string textLink, object[] inParams = null) {
      var textData = new TextData { TextLink = textLink, BundleKey = bundleKey };
      if (inParams != null && inParams.Length > 0) {
        textData.InParams = new Dictionary<string, LocalizeTextInParams? > ();
        var keyIndex = 1;
        foreach (var param in inParams) {
          var key = "n" + keyIndex;
          var strParam = param != null ? param.ToString () : "null";
          // Unlike the simple variant, each argument's text is stored as Link, not as SimpleValue.
          textData.InParams[key] = new LocalizeTextInParams { Link = strParam, Key = key };
          ++keyIndex;
        }
      }
      return textData;

    }

    /// <summary>
    /// Returns whichever side is present. When both are present, each field takes main's value
    /// unless that value is null, so an empty string in main still wins. For example, main
    /// {Case="gen"} with additional {Case="dat", CountKey="two"} gives {Case="gen",
    /// CountKey="two"}.
    /// </summary>
    public static LocalizeTextAttributes? ConcatTextAttributes (LocalizeTextAttributes? main, LocalizeTextAttributes? additional) {
      if (!main.HasValue && !additional.HasValue) {
        return null;
      }
      if (main.HasValue && !additional.HasValue) {
        return main;
      }
      if (additional.HasValue && !main.HasValue) {
        return additional;
      }

      return new LocalizeTextAttributes {
        Case = main.Value.Case != null ? main.Value.Case : additional.Value.Case,
        CountKey = main.Value.CountKey != null ? main.Value.CountKey : additional.Value.CountKey
      };
    }

    public static string GetUiKey (string textLink) {
      return GetFullKey ("UI", textLink);
    }

    /// <summary>
    /// Both parts must be non-empty; for example, ("UI", "ok") gives "UI.ok".
    /// </summary>
    public static string GetFullKey (string bundleKey, string textLink) {
      if (string.IsNullOrEmpty (bundleKey)) {
        throw new ArgumentException ("string.IsNullOrEmpty(bundleKey)");
      }
      if (string.IsNullOrEmpty (textLink)) {
        throw new ArgumentException ("string.IsNullOrEmpty(textLink)");
      }
      return bundleKey + "." + textLink;
    }

    /// <summary>
    /// Languages other than Ru and En get DEFAULT.
    /// </summary>
    public static string GetCountKey (LanguageTypes languageType, int count) {
      switch (languageType) {
        case LanguageTypes.Ru:
          return getCountKeyRU (count);
        case LanguageTypes.En:
          return getCountKeyEN (count);
      }
      return LocalizeCountConst.DEFAULT;
    }

    /// <summary>
    /// Counts above 1 give TWO; 1, 0 and negative counts give ONE.
    /// </summary>
    private static string getCountKeyEN (int count) {
      return count > 1 ? LocalizeCountConst.En.TWO : LocalizeCountConst.En.ONE;
    }

    /// <summary>
    /// If the last two digits are 11 to 19, the result is FIVE. Otherwise a last digit of 1 gives
    /// ONE, 2 to 4 give TWO, and 0 or 5 to 9 give FIVE. For example, 21 gives ONE, 23 gives TWO,
    /// and 112 and 25 give FIVE. A negative count leaves a negative remainder and falls through to
    /// ONE.
    /// </summary>
    private static string getCountKeyRU (int count) {
      if ((count % 100 >= 11) && (count % 100 <= 19)) {
        return LocalizeCountConst.Ru.FIVE;
      } else {
        count %= 10;
        if (count == 0) {
          return LocalizeCountConst.Ru.FIVE;
        }

        if (count == 1) {
          return LocalizeCountConst.Ru.ONE;
        } else {
          if ((count > 1) && (count <= 4)) {
            return LocalizeCountConst.Ru.TWO;
          }

          if ((count >= 5) && (count <= 20)) {
            return LocalizeCountConst.Ru.FIVE;
          }
        }
      }

      return LocalizeCountConst.Ru.ONE;
    }
  }
}

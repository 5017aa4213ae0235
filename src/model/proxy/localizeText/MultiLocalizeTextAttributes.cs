/*
 * Holds text attributes per language, plus a shared Default. GetTargetParams returns the entry
 * added for the language, even a null one. Otherwise it returns Default, unless useDefault is
 * false.
 */
using System.Collections.Generic;
using Brirerix.model.proxy.language;

namespace Brirerix.model.proxy.localizeText {
  public class MultiLocalizeTextAttributes {
    public LocalizeTextAttributes? Default;
    private Dictionary<LanguageTypes, LocalizeTextAttributes? > _targetParams;

    public void AddTargetParams (LanguageTypes languageType, LocalizeTextAttributes? complement) {
      if (_targetParams == null) {
        _targetParams = new Dictionary<LanguageTypes, LocalizeTextAttributes? > ();
      }
      // Adding again for the same language replaces the earlier entry.
      _targetParams[languageType] = complement;
    }

    public LocalizeTextAttributes? GetTargetParams (LanguageTypes languageType, bool useDefault = true) {
      if (_targetParams != null && _targetParams.ContainsKey (languageType)) {
        return _targetParams[languageType];
      }
      return useDefault ? Default : null;
    }
  }
}

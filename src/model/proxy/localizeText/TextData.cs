/*
 * Describes a text to show: a literal Value, or a TextLink within BundleKey, with optional
 * attributes and named input parameters. Setting a parameter creates the map on first use and
 * replaces any earlier parameter with the same key.
 */
using System.Collections.Generic;

namespace Brirerix.model.proxy.localizeText {
  public class TextData {
    public string Value;
    public string TextLink;
    public string BundleKey = "UI";
    public MultiLocalizeTextAttributes MultiAttributes;
    public LocalizeTextAttributes? Attributes;
    public Dictionary<string, LocalizeTextInParams? > InParams;

    public void SetInParam (string paramKey, object simpleValue) {
      // simpleValue is converted with ToString, so it must not be null.
      setInParam (LocalizeTextUtils.InitInParam (paramKey, simpleValue.ToString ()));
    }

    public void SetInParam (string paramKey, TextData textData) {
      setInParam (LocalizeTextUtils.InitInParam (paramKey, textData));
    }

    private void setInParam (LocalizeTextInParams? param) {
      if (InParams == null) {
        InParams = new Dictionary<string, LocalizeTextInParams? > ();
      }
      InParams[param.Value.Key] = param;
    }
  }
}

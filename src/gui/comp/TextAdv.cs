/*
 * Legacy UGUI Text filled through localization data. Assigning Data, Text or a text link stores a
 * TextData and then asks the global TextLocalizationSystem to validate this component.
 */
namespace Brirerix.gui.comp
{
  using model.proxy.localizeText;
  using UnityEngine;
  using UnityEngine.UI;
  using UnityEngine.UI.systems.text;

  [ExecuteInEditMode]
  [System.Obsolete("Use localizeText with TextMeshProUGUI")]
  public class TextAdv : Text, ICompText
  {
    private TextData _data;

    public TextData Data
    {
      get { return _data; }
      set
      {
        _data = value;
        updateText();
      }
    }

    private void updateText()
    {
      UIEngine.Instance.Manager.TextLocalizationSystem.Validate(this);
    }

    public string Text
    {
      set
      {
        if (value != null)
        {
          // A raw string is turned into TextData and null clears Data; both paths still trigger
          // the validation.
          Data = LocalizeTextUtils.GetTextDataByValue(value);
        }
        else
        {
          Data = null;
        }
      }
    }

    public void SetTextLink(string textLink, string bundleKey = "UI")
    {
      Data = LocalizeTextUtils.GetTextData(bundleKey, textLink);
    }
  }
}

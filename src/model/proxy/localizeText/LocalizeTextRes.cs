/*
 * A rich text entry: variants, each a value with optional case and count attributes.
 */
using System.Collections.Generic;

namespace Brirerix.model.proxy.localizeText {
  public class LocalizeTextRes {
    public List<TextValue> TargetValue;

    public struct TextValue {
      public LocalizeTextValue? Value;
      public LocalizeTextAttributes? Attributes;
    }
  }
}

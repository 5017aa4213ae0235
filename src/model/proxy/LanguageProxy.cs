/*
 * Holds the current language selection, which starts as English.
 */
using Brirerix.model.proxy.language;

namespace Brirerix.model.proxy {
  public class LanguageProxy {
    public LanguageTypes Type = LanguageTypes.En;
  }
}

/*
 * Maps a language to its short key, "ru" or "en"; any other language gives an empty string.
 */
namespace Brirerix.model.proxy.language {
  public class LanguageUtils {
    public static string GetKey (LanguageTypes languageType) {
      switch (languageType) {
        case LanguageTypes.Ru:
          return "ru";
        case LanguageTypes.En:
          return "en";
      }
      return string.Empty;
    }
  }
}

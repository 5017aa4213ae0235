/*
 * Grammatical case keys matched against the attributes of text variants. DEFAULT aliases the
 * Russian nominative, whose value equals the English one, so the default case fits both languages.
 */
namespace Brirerix.model.proxy.localizeText {
  public class LocalizeCaseConst {
    public const string DEFAULT = Ru.NOMINATIVE;

    public class Ru {
      public const string NOMINATIVE = "nom"; // <== Именительный
      public const string GENITIVE = "gen"; // <== Родительный
      public const string DATIVE = "dat"; // <== Дательный
      public const string ACCUSATIVTE = "acc"; // <== Винительный
      public const string ABLATIVE = "abl"; // <== Творительный
      public const string PROPOSED = "prop"; // <== Предложный
    }

    public class En {
      public const string NOMINATIVE = "nom";
    }
  }
}

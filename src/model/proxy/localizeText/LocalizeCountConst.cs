/*
 * Plural-form keys produced by LocalizeTextUtils.GetCountKey; DEFAULT equals both languages' ONE,
 * and English uses only ONE and TWO.
 */
namespace Brirerix.model.proxy.localizeText {
  public class LocalizeCountConst {
    public const string DEFAULT = "one";

    public class Ru {
      public static string ONE = "one";
      public static string TWO = "two";
      public static string FIVE = "five";
    }

    public class En {
      public static string ONE = "one";
      public static string TWO = "two";
    }
  }
}

/*
 * Declares LocalizeTypes, a class with no members.
 */
namespace Brirerix.model.proxy.localizeText {
  public class LocalizeTypes {

  }
}

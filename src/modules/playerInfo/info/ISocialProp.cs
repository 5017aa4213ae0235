/*
 * Exposes social profile data: an info flag, several name fields and an avatar getter that takes a
 * size type string.
 */
namespace Brirerix.modules.playerInfo.info
{
    public interface ISocialProp
    {
        bool hasInfo { get; }

        string fullname2 { get; }
        string fullname { get; }
        string correct_name { get; }
        string surname { get; }
        string name { get; }

        string getAvatar(string sizeType);
    }
}

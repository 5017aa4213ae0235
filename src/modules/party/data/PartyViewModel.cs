/*
 * Plain data holder for a party view: ids and asset strings, with obj_id defaulting to 5032.
 */
namespace Brirerix.modules.party.data
{
    public class PartyViewModel
    {
        public int id;
        public int obj_id = 5032;
        public string fon;
        public string headLink;
        public string anim_asset;
    }
}

/*
 * Payment helpers: the shop image for a good, packing and unpacking of bought uids, reading a
 * bought record from a buffer, and the platform key string.
 */
using Brirerix.gui.utils;
using Brirerix.items;
using Brirerix.modules.storage.model;
using Brirerix.userData;

namespace Brirerix.model.proxy.payment
{
    public class PayUtils
    {
        public static AssetLink GetGoodAssetKey(PayGoodInfoBase info)
        {
            if (info != null && info.FirstItem != null) {
                if (ResID.isDiamonds(info.FirstItem))
                    return AssetLink.ImageFactoryMethod("realDiamond"+((info.Id)+1),"atlas_ui_real_shop02");
                if (ResID.isCoins(info.FirstItem))
                    return AssetLink.ImageFactoryMethod("realGold"+((info.Id)+1),"atlas_ui_real_shop03");
            }
            return AssetLink.Na;
        }

        public static int BoughtUid(int paymentId, int goodId)
        {
            // Packs two ids: payment 7 and good 3 give 704, and unpacking gives (704-1)/100 = 7
            // and 703 % 100 = 3; the round trip works only for good ids 0 to 99.
            return paymentId*100 + goodId + 1;
        }
        public static int PayUidFromBoughtUid(int boughtUid)
        {
            return (boughtUid-1)/100;
        }
        public static int GoodIdFromUid(int boughtUid)
        {
            return (boughtUid-1)%100;
        }

        public static PayBoughtModel BoughtModelFromBuffer(ByteArray buffer)
        {
            // The read order matters: the uid int, then an item count byte, then the items
            // themselves.
            return new PayBoughtModel
            {
                BoughtUid = buffer.ReadInt(),
                Items = ItemUtils.fromBufferToList(buffer.ReadByte(), buffer)
            };
        }

        public static string SOCIAL_KEY(UserProxy UserProxy)
        {
            // Returns null for a missing proxy or Pid, or for a platform not listed.
            if (UserProxy != null && UserProxy.Pid != null)
                switch (UserProxy.Pid.PlatformType)
                {
                    case PlatformType.exe:
                        return "exe";
                    case PlatformType.fb:
                        return "fb";
                    case PlatformType.mm:
                        return "mm";
                    case PlatformType.ok:
                        return "ok";
                    case PlatformType.vk:
                        return "vk";
                }
            return null;
        }
    }
}

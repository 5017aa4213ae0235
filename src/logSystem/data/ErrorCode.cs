/*
 * Numeric log and error codes grouped by area in ranges. Low values cover startup, loading and
 * server lookup, 100 and 101 cover login and update notices, and each following hundred covers one
 * gameplay area's desync reports. The 1400s cover channel and connection failures, 1500 payments,
 * 1600 windows and the 4600s account linking. Codes are plain ints paired with a
 * BrirerixLogPrefix, and handlers check the prefix before the code.
 */
namespace Brirerix.logSystem.data
{
    public class ErrorCode
    {
        public const int ChannelError = 1;
        public const int AutentificationFailed = 2;

        /// <summary>
        /// ServiceUnknownErrors attaches this code to each Unity error or exception message, and it
        /// is the only AppLog code that can open the debug window in ServiceAppLogView.
        /// </summary>
        public const int UncaughtError = 3;
        public const int InitTaskError = 4;
        public const int InitLoadSceneError = 5;
        public const int InitLoadManifestError = 6;
        public const int InitNetworkDenied = 7;

        public const int FileLoadError = 10;
        public const int ConfigManifestLoadError = 11;
        /// <summary>
        /// CmdLogInvoker prints AppLog entries with these two codes as warnings.
        /// </summary>
        public const int LoadBundleError = 12;
        public const int LoadAssetError = 13;

        public const int GetServersError = 20;
        public const int GetServersError2 = 21;
        public const int GetServersUnknownStatus = 24;
        public const int GetServersHttpRequestError = 22;
        public const int LogNeedUpdate = 23;
        public const int BGLoadError = 30;

        //ServerResponse
        public const int HttpRequestParseError = 40;
        /// <summary>
        /// When logged as ServerError, these two codes select their own window texts.
        /// </summary>
        public const int DoubleLogin = 100;
        public const int AppUpdated = 101;

        public const int BuyItemsDesync = 102;
        public const int SellItemDesync = 103;

        public const int BalancerInited = 201;
        public const int BalancerSlotLoadedDesync = 202;

        public const int OrderCollectDesync = 301;

        public const int AnimalBuyDesync = 401;
        public const int AnimalHarvestDesync = 402;
        public const int AnimalFeedDesync = 403;
        public const int AnimationNotFound = 420;

        public const int PlantHarvestDesync = 501;
        public const int PlantStartDesync = 502;

        public const int RespObjStartDesync = 601;
        public const int RespObjHarvestDesync = 602;

        public const int TrashHarvestDesync = 701;

        public const int ModifyObjectDesync = 801;
        
        public const int CraftStartDesync = 901;
        public const int CraftAddTaskDesync = 902;
        public const int CraftHarvestDesync = 903;

        public const int AcademyUpgradeItemDesync = 1001;
        
        public const int BoxForceCraftDesync = 1101;
        public const int BoxStartCraftDesync = 1102;

        public const int ShopBuyStructDesync = 1201;
        public const int StructFromStoreDesync = 1301;

        /// <summary>
        /// Channel errors and channel closure are both reported under ChannelClose, which shows the
        /// disconnect text.
        /// </summary>
        public const int ChannelClose = 1400;
        public const int ServerConnectionFail = 1401;

        public const int UnknownPayment = 1500;

        public const int HasWindowInOpen = 1600;

        // google link
        public const int GoogleIdLinkError0 = 4600;
        public const int GoogleIdLinkError1 = 4601;
        public const int GoogleTockenIsEmpty = 4602;
    }
}

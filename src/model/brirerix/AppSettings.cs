/*
 * Derives URLs, session values and the app mode from whether the game runs inside the Glib.social
 * IFrame bridge. When framed, the mode, security flag, session id and auth key come from IFrame.
 * Otherwise the mode is DEBUG, the security flag is 0 so plain http is used, and fixed session
 * strings are returned. Every address builder prefixes http_head, and platform codes 2 to 5 select
 * per-network addresses, with any other code taking the default branch.
 */
using System.Net.Sockets;
using Glib.social;

namespace model.brirerix
{
    public class AppSettings
    {
        /// <summary>
        /// A relative data key; unlike the properties below, it carries no scheme or host.
        /// </summary>
        public const string address_config_key = "data/address_config1.xml";
        /// <summary>
        /// In release mode, the IFrame default address is used when framed and that address is
        /// non-null and non-empty; otherwise the fixed release host is used. Every other mode gets
        /// the debug host. Since an unframed app is always in DEBUG mode, unframed runs always
        /// reach the debug branch.
        /// </summary>
        public static string resource_header
        {
            get
            {
                if (is_release)
                {
                    if (isIFramed && Glib.social.IFrame.default_address != null &&
                        Glib.social.IFrame.default_address != string.Empty)
                    {
                        return http_head + IFrame.default_address;
                    }

                    return http_head + "cdn.example/";
                }
                else
                {
                    return http_head + "debug-cdn.example/game/";
                }
            }
        }


        /// <summary>
        /// Codes 4, 3, 2 and 5 each map to a separate network; 1, 0, negatives and any other code
        /// take the default entry. POSTING_ADDRESS and POSTING_BONUS_ADDRESS use this as their
        /// base.
        /// </summary>
        public static string APP_ADDRESS(int platformType)
        {
            switch (platformType)
            {
                case 4:
                    return http_head + "apps.facebook.com/YOUR_APP_NAMESPACE";
                case 3:
                    return http_head + "ok.ru/game/YOUR_APP_NAME";
                case 2:
                    return http_head + "my.mail.ru/apps/YOUR_APP_ID";
                case 5:
                    return http_head + "exe.ru/appYOUR_APP_ID";
                default:
                    return http_head + "vk.com/appYOUR_APP_ID";
            }
        }

        /// <summary>
        /// Uses the same code mapping as APP_ADDRESS, with unknown codes also falling to the
        /// default entry.
        /// </summary>
        public static string GROUP_ADDRESS(int platformType)
        {
            switch (platformType)
            {
                case 4:
                    return http_head + "www.facebook.com/YOUR_COMMUNITY_PAGE";
                case 3:
                    return http_head + "ok.ru/group/YOUR_GROUP_ID";
                case 2:
                    return http_head + "my.mail.ru/community/YOUR_COMMUNITY";
                case 5:
                    return http_head + "exe.ru";
                default:
                    return http_head + "vk.com/YOUR_GROUP";
            }
        }
        
        public static string DISCUSSION_ADDRESS(int platformType)
        {
            switch (platformType)
            {
                case 4:
                    return http_head + "www.facebook.com/YOUR_COMMUNITY_PAGE";
                case 3:
                    return http_head + "ok.ru/group/YOUR_GROUP_ID/topic/YOUR_TOPIC_ID";
                case 2:
                    return http_head + "my.mail.ru/community/YOUR_COMMUNITY/YOUR_TOPIC_ID.html";
                case 5:
                    return http_head + "exe.ru/help";
                default:
                    return http_head + "vk.com/topic-YOUR_GROUP_ID_YOUR_TOPIC_ID";
            }
        }
        
        public static string SOCIAL_ADDRESS(int platformType)
        {
            switch (platformType)
            {
                case 4:
                    return http_head + "facebook.com";
                case 3:
                    return http_head + "www.ok.ru";
                case 2:
                    return http_head + "my.mail.ru";
                case 5:
                    return http_head + "exe.ru";
                default:
                    return http_head + "vk.com";
            }
        }

        /// <summary>
        /// An IFrame-supplied non-empty domain takes priority over the platform code. Otherwise
        /// platform 4 gets its own host and all other codes share one. API_URL, SESSION_URL and
        /// php_api all build on this result.
        /// </summary>
        public static string DOMAIN(int platformType)
        {
            if (isIFramed && Glib.social.IFrame.domain != null && Glib.social.IFrame.domain != string.Empty)
            {
                return http_head + Glib.social.IFrame.domain;
            }

            if (platformType == 4)
            {
                return http_head + "game-fb.example";
            }

            return http_head + "game.example";
        }

        public static string API_URL(int platformType)
        {
            return DOMAIN(platformType) + "/api.php";
        }

        public static string STAT_URL
        {
            get { return http_head + "/stat.php"; }
        }
        
        public static string LOG_URL
        {
            get { return http_head + "log.example/g505.php"; }
        }
        
        public static string SESSION_URL(int platformType)
        {
            return DOMAIN(platformType) + "/session.php";
        }

        public static string FPS_STAT_URL 
        {
            get { return http_head + "log.example/stats.php"; }
        }

        /// <summary>
        /// Always 0 when not framed, and only the value 1 switches http_head to https; any other
        /// IFrame value keeps http.
        /// </summary>
        public static int secure_type
        {
            get { return isIFramed ? IFrame.secure : 0; }
        }

        public static bool is_release
        {
            get { return app_mode == AppMode.RELEASE; }
        }

        /// <summary>
        /// Outside the IFrame this is always DEBUG, so is_release is false there.
        /// </summary>
        public static int app_mode
        {
            get { return isIFramed ? IFrame.mode : AppMode.DEBUG; }
        }

        public static string http_head
        {
            get { return secure_type == 1 ? "https://" : "http://"; }
        }


        public static string APP_KEY
        {
            get { return "brirerix_key"; }
        }

        /// <summary>
        /// Framed runs read the session id from IFrame; otherwise a fixed string is returned, and
        /// auth_key below follows the same pattern.
        /// </summary>
        public static string sess_id
        {
            get { return isIFramed ? IFrame.sess_id : "ddddd"; }
        }

        public static string auth_key
        {
            get { return isIFramed ? IFrame.auth_key : "ddddd1"; }
        }
        
        /// <summary>
        /// Read fresh on every access, so every derived property follows IFrame availability at
        /// call time rather than at startup.
        /// </summary>
        public static bool isIFramed
        {
            get
            {
                return Glib.social.IFrame.Available;
            }
        }
        
        /// <summary>
        /// Gives the same result as API_URL for the same platform code.
        /// </summary>
        public static string php_api(int platfromTime)
        {
            return DOMAIN(platfromTime) + "/api.php";
        }

        /// <summary>
        /// Platform 3 appends a query with "?", platform 4 with "/?", all others a fragment with
        /// "#"; for key "x" on the default platform the tail is "#mivotix_app=posting_x".
        /// </summary>
        public static string POSTING_ADDRESS(string key, int platfromTime)
        {
            // For example, platform 3 with key x gives APP_ADDRESS(3) followed by
            // ?mivotix_app=posting_x.
            switch (platfromTime)
            {
                case 3:
                    return APP_ADDRESS(platfromTime) + "?" + POSTING_SPECIAL_KEY(key);
                case 4:
                    return APP_ADDRESS(platfromTime) + "/?" + POSTING_SPECIAL_KEY(key);
                default:
                    return APP_ADDRESS(platfromTime) + "#" + POSTING_SPECIAL_KEY(key);
            }

        }

        /// <summary>
        /// Same separators as POSTING_ADDRESS, with the key as "mivotix_bonus=" plus key.
        /// </summary>
        public static string POSTING_BONUS_ADDRESS(string key, int platfromTime)
        {
            switch (platfromTime)
            {
                case 3:
                    return APP_ADDRESS(platfromTime) + "?" + POSTING_BONUS_KEY(key);
                case 4:
                    return APP_ADDRESS(platfromTime) + "/?" + POSTING_BONUS_KEY(key);
                default:
                    return APP_ADDRESS(platfromTime) + "#" + POSTING_BONUS_KEY(key);
            }
        }

        /// <summary>
        /// The key is appended unchanged; a null key yields just the prefix, since string
        /// concatenation treats null as empty.
        /// </summary>
        public static string POSTING_SPECIAL_KEY(string key)
        {
            return "mivotix_app=posting_" + key;
        }

        /// <summary>
        /// Shared by POSTING_BONUS_ADDRESS with the same null behaviour as POSTING_SPECIAL_KEY.
        /// </summary>
        public static string POSTING_BONUS_KEY(string key)
        {
            return "mivotix_bonus=" + key;
        }
    }

}

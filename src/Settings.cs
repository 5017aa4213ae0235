/*
 * Holds process-wide configuration as public static fields and properties that any code can read
 * or overwrite at runtime, and builds version strings from four index fields. PrintAll writes the
 * public fields to the Unity log, optionally filtered by name.
 */
using System;
using UnityEngine;

public class Settings
{
    public static int ReloadAttempt = 0;
    public static Mivotix.Di.IInjector Injector;

    public static int LOCAL_SOCIAL_ID = 1;
    public static bool USE_LOG = true;
    public static string AtlassesPath = "Assets/Brirerix/Textures/Atlasses/";
    public static bool AcceptConditionSource = false;

    public static bool ShowWindowInUnhandledException = false;
    /// <summary>
    /// Computed once when the class is first initialized, from Application.isEditor; it does not
    /// follow later changes.
    /// </summary>
    public static bool AppStatisticEnabled = IsEditor == false;
    public static bool UseLocalSocialInfo = true;
    public static bool LocalSceneTest = false;
    public static bool UIEnabled = true;
    public static bool ItemsAutoBuy = false;
    public static bool LocationEnabled = true;
    public static bool BackgroundEnabled = true;
    public static bool IsDebugUid = false;
    public static bool UseTutorialAutoStop = false;//DEVELOP AUTO SKIP TUT
    public static bool UseTutorialAutoStart = false;//DEVELOP AUTO START TUT
    public static bool FenceObjectsEnable = false;
    public static string UID_LOCAL = "1";
    public static string WebClientId = "YOUR_WEB_CLIENT_ID.apps.googleusercontent.com";
    /// <summary>
    /// False only when IsDebugUid is set and EnableTutorials is cleared; both fields are read again
    /// on every access.
    /// </summary>
    public static bool TutorialsIsOn { get { return !IsDebugUid || EnableTutorials; } }
    public static bool UseUnityAnalytics { get { return !IsDebugUid; } }

    public static string LOCAL_LANG = null; //для дебаг оффлайн режима
    public static bool EnableTutorials = true; // Включение обучения
    public static bool EnableReaActualize = true;

    public static string major_index = "0";
    public static string minor_index = "0";
    public static string revision_index = "0";
    public static string build_index = "0";

    public static bool IncludeAssetBundlesInResources = false;
    public static long SessionId = 0;
    public static bool LoadResourcesFromServer = true;
    public static string Variant = "hd";
    public static string branch_key = "develop";
    public static string res_server_url = "http://debug.resources.example/brirerix_unity/";
    public static string asset_bundle_path = "asset_bundles";

    public static string data_path = "Assets/Brirerix/Data";

    public static string LogUrl = "http://logs.example/AppLogs/";
    public static string local_server_ip = "203.0.113.10";
    public static string slack_hook_url = "http://hooks.example/hook.php";
    public static int REQUIRED_SPACE = 150; //мегабайт требуется дополнительного места для загрузки если  основная версия помещается в кэш

    public static bool USE_SOCKET_DELAY = false;

    public static int GLOBAL_MAP_WIDTH = 300;//Штраф в карте по диагонали = (1/1)*MAP_WIDTH, по вертикале = (16/10)*MAP_WIDTH
    public static string[] DEBUG_FRIENDS = new string[0];

    public static float UIListDragAndDropBehaviourClickTime = 0.15f;
    public static float PopupIconDndClickTime = 0.25f;
    /// <summary>
    /// Evaluated once at type initialization, so setting IsDebugUid afterwards does not change this
    /// value.
    /// </summary>
    public static bool EnableLogButtonInErrorWindow = Settings.IsDebugUid || Settings.IsEditor;

    public static bool UseSocketDelay() { return USE_SOCKET_DELAY; }

    public static bool IsEditor { get { return Application.isEditor; } }
    /// <summary>
    /// True only inside the editor while play mode is not running.
    /// </summary>
    public static bool IsEditorMode { get { return Application.isEditor && !Application.isPlaying; } }

    public static string Version { get { return GetAppVersionString(); } }
    /// <summary>
    /// Prefixes the branch key to the dotted version, e.g. develop with all indexes at 0 gives
    /// develop.0.0.0.0.
    /// </summary>
    public static string FullVersion { get { return branch_key + "." + GetAppVersionString(); } }

    public static string GetAppVersionString()
    {
        return string.Format("{0}.{1}.{2}.{3}", major_index, minor_index, revision_index, build_index);
    }

    public static int GetAppVersionInt()
    {
        // Concatenates the four indexes without separators and parses the result, so indexes 1, 2,
        // 3, 4 give 1234; Int32.Parse throws if any index holds a non-digit or the digits exceed
        // the int range.
        return Int32.Parse(string.Format("{0}{1}{2}{3}", major_index, minor_index, revision_index, build_index));
    }


    public static void PrintAll(string filter = null)
    {
        Debug.Log("<---------------------------------------------------------------------->");
        // GetFields without binding flags returns only public fields, so properties such as
        // Version and TutorialsIsOn are not printed; every field here is static, which is why
        // GetValue receives null.
        foreach (var field in typeof(Settings).GetFields())
        {
            // A null or empty filter prints every field; otherwise the test is a case-insensitive
            // substring match on the field name, e.g. filter url matches LogUrl and
            // res_server_url.
            if (string.IsNullOrEmpty(filter) || field.Name.ToLower().IndexOf(filter.ToLower(), StringComparison.Ordinal) >= 0)
            {
                Debug.LogFormat("{0}={1}", field.Name, field.GetValue(null));
            }
        }
        Debug.Log("<----------------------------------------------------------------------->");
    }
}

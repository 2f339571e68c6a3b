/*
 * Holds app-wide settings: timing values, storage paths, server base addresses, image and book
 * limits, and the prefs keys that record unlock state.
 */
using UnityEngine;

public static class Config
{
    public const int TURN_PAGE_SLIDE_LENGTH = 100;
    public const int AudioRecordFrequency = 22050;
    public const int AudioMP3BitRate = 32;

    public static string AppStroe_AppId = "YOUR_APP_STORE_ID";
    public static int FPS = 60;
    public static bool MultiTouchEnabled = false;

    /// <summary>
    /// Paths are built once, when the class is first used, from Application.persistentDataPath;
    /// folder paths end in a slash so callers append file names directly.
    /// </summary>
    public static string BookWritablePath = Application.persistentDataPath + "/book/";
    public static string BooksJsonName = "books.json";
    /// <summary>
    /// Resolves to persistentDataPath followed by /books.json.
    /// </summary>
    public static string BooksJsonPath = Application.persistentDataPath + "/" + BooksJsonName;
    public static string BookThumbPath = Application.persistentDataPath + "/bookthumb/";
    public static string CloudBookThumbPath = Application.persistentDataPath + "/cloudbookthumb/";
    public static string PhotoDirName = "photos";
    public static string AudioDirName = "recordings";

    public static string MusicPath = "Music/";
    public static string UITextsPath = "UITexts/";
    public static float ForDaddySec = 3f;
    public static float LONG_PRESS_TRIGGER_TIME = 0.5f;    		// 长按触发时长
    public static float TURN_PAGE_INTERVAL = 1f;

    public static string MoreGameURL = "http://www.bookstudio.example/";
    /// <summary>
    /// Server addresses end in a slash; Account appends endpoint names such as login/ and register/
    /// to LoginAddr.
    /// </summary>
    public static string LoginAddr = "http://login.bookstudio.example/api/"; // 登录服务器地址
    public static string StoreAddr = "http://store.bookstudio.example/api/"; // 商店服务器地址
    public static string ThumbAddr = "http://resource.bookstudio.example/thumb/storebook/"; // 书本缩略图地址
    public static string ShareAddr = "http://store.bookstudio.example/api/"; // share server地址
    public static string ShareStaticAddr = "http://store.bookstudio.example/admin/share/"; // static图片地址

    public static int AudioRecordMaxSec = 60;       // 录音支持的最长时长60秒
    public static int GetCodeCountDownSec = 60;     // 60秒

    public static int BookImageMaxSize = 750;       // 图片大小
    /// <summary>
    /// Passed as the JPEG quality to EncodeToJPG when CameraPhoto encodes photos.
    /// </summary>
    public static int BookImageQuality = 70;        // 图片质量
    public static int SelectPhotoMaxNum = 12;       // 最大图片选择数量
    public static int BookPageMaxNum = 36;          // 书页最大页数
    public static int InitBookNum = 4;              // 初始化书的数量 已经不用
    public static int ShareAddBookNum = 1;      //通过成功分享增加的数量
    public static int RegistAddBookNum = 1;         //通过成功的数量
    public static int UnlockedBookNum = 999999;         //解锁的书次数
    /// <summary>
    /// PREFS_KEY_UNLOCK holds 1 in CryptoPrefs once an unlock purchase has succeeded in IAPManager
    /// or MiIAPManager, and reads as 0 while it is absent.
    /// </summary>
    public static string PREFS_KEY_SHARE = "action_share";
    public static string PREFS_KEY_REGIST = "action_regist";
    public static string PREFS_KEY_UNLOCK = "action_unlock";
}

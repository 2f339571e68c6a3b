/*
 * Boots the app: Awake loads language and UI resources, attaches the service components, creates
 * the book folders, extracts the built-in book and starts a periodic asset unload; Start then sets
 * screen, frame-rate and touch options, keeps this object across scene loads and shows the
 * bookshelf. AddComponent runs each added component's Awake at once, so their inst singletons
 * exist before Start opens the shelf.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using FairyGUI;

/// <summary>
/// 项目入口
/// </summary>
public class GameUpdate : MonoBehaviour 
{
    public GameUpdate()
    {
    }

    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = Config.FPS;
        Input.multiTouchEnabled = Config.MultiTouchEnabled;
        DontDestroyOnLoad(gameObject);

        //进入游戏入口
        BookShelfControl.inst.Show(true, 0);
    }

    void Awake()
    {
        Language.inst.ReloadResource();

        UIManager.inst.InitResource();

        initComponents();

        // BookWritablePath and CloudBookThumbPath must exist before books or thumbnails are
        // written there; each folder is created only when missing.
        initBookDirs();

        // 解压内置书
        InnerBook.inst.ExtractInnerBook();

        StartCoroutine(AutoFree());
    }

    //添加大厅的各个组件
    void initComponents()
    {
        gameObject.AddComponent<BuglyInit>();
        gameObject.AddComponent<PlatformMessage>();

        //播放音频
        gameObject.AddComponent<AudioManager>();
        gameObject.AddComponent<ImageLoader>();
        gameObject.AddComponent<Account>();
        gameObject.AddComponent<Store>();
        gameObject.AddComponent<Share>();
        gameObject.AddComponent<ShareBookUpload>();
        gameObject.AddComponent<NTexManager>();
        gameObject.AddComponent<CameraPhoto>();
        gameObject.AddComponent<IAPManager>();
		gameObject.AddComponent<MiIAPManager>();
    }

    void initBookDirs()
    {
        // 确保存储绘本的目录是存在的
        if (!Directory.Exists(Config.BookWritablePath))
        {
            Directory.CreateDirectory(Config.BookWritablePath);
        }

        if (!Directory.Exists(Config.CloudBookThumbPath))
        {
            Directory.CreateDirectory(Config.CloudBookThumbPath);
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    public void OnDestroy()
    {
    }

    /// <summary>
    /// Every 5 seconds unloads unused assets, then starts a fresh copy of itself, so it keeps
    /// running for as long as this object lives.
    /// </summary>
    IEnumerator AutoFree()
    {
        yield return new WaitForSeconds(5);
        Resources.UnloadUnusedAssets();
        StartCoroutine(AutoFree());
    }
}

using FairyGUI;

/// <summary>
/// Loads the UI package, binds its generated classes and sets the screen's content scale.
/// </summary>
public class UIManager
{
    private UIManager() { }
    public static UIManager inst
    {
        get { return _Instance; }
        private set { }
    }
    public static UIManager _Instance = new UIManager();

    public void InitResource()
    {
        UIPackage.AddPackage("UI/Package1");
        Package1Binder.BindAll();
        // Loaders with http addresses (the store's thumbnails) load through ImageLoader.
        UIObjectFactory.SetLoaderExtension(typeof(ImageLoader.Loader));
        SetDefaultScaleFactor();
    }

    public void ClearUIPackage()
    {
        UIPackage.RemoveAllPackages();
    }

    public void SetReadingScaleFactor()
    {
        GRoot.inst.SetContentScaleFactor(960, 640);
    }

    public void SetDefaultScaleFactor()
    {
        GRoot.inst.SetContentScaleFactor(1136, 640);
    }
} // UIManager

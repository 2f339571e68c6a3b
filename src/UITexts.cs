/// <summary>
/// The language of the UI package's own labels (Config.UITextsPath holds their translations); the
/// package carries no labels of its own, the code sets every text it shows.
/// </summary>
public class UITexts
{
    private UITexts() { }
    public static UITexts inst
    {
        get { return _Instance; }
        private set { }
    }
    public static UITexts _Instance = new UITexts();

    private string mLan;

    public void SetCurLan(string lan)
    {
        mLan = lan;
    }
} // UITexts

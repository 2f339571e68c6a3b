/// <summary>
/// How many books the shelf may hold: unlimited once paid; else the initial room plus what sharing
/// and registering each add once.
/// </summary>
public static class User
{
    public static int getUnlockBookNum()
    {
        if (CryptoPrefs.GetInt(Config.PREFS_KEY_UNLOCK, 0) == 1)
        {
            return Config.UnlockedBookNum;
        }
        int num = Config.InitBookNum;
        if (CryptoPrefs.GetInt(Config.PREFS_KEY_SHARE, 0) == 1)
        {
            num += Config.ShareAddBookNum;
        }
        if (CryptoPrefs.GetInt(Config.PREFS_KEY_REGIST, 0) == 1)
        {
            num += Config.RegistAddBookNum;
        }
        return num;
    }
} // User

/*
 * Picks the interface language code and keeps the choice. GetLan returns the stored Lan value from
 * CryptoPrefs, falling back to a code derived from the device language; ChangeLan stores a new
 * code and pushes the current code into both UITexts and Texts. mLans is the list of selectable
 * codes, in display order, that CurLanIndex and IndexOfLan search.
 */
using System.Collections.Generic;
using UnityEngine;


public class Language
{
    public static Language inst
    {
        get { return _Instance; }
        private set { }
    }
    public static Language _Instance = new Language();

    public const string ENGLISH = "EN";
    public const string CHINESE = "CN";
    public const string FRENCH = "FR";
    public const string DEUTSCH = "DE";
    public const string HONGKONG = "CNT";
    public const string JAPANESE = "JP";
    public const string KOREAN = "KR";
    public const string SPANISH = "SP";
    public const string MALAYSIA = "BM";
    public const string ITALY = "IT";
    /// <summary>
    /// Same value as KOREAN, so both match the KR entry in mLans.
    /// </summary>
    public const string KOREA = "KR";
    public const string RUSSIA = "RU";


    /// <summary>
    /// Nine codes; ITALY and RUSSIA are declared but not added, so IndexOfLan returns -1 for them.
    /// </summary>
    List<string> mLans = new List<string>();

    Language()
    {
        mLans.Add(ENGLISH);
        mLans.Add(CHINESE);
        mLans.Add(FRENCH);
        mLans.Add(DEUTSCH);
        mLans.Add(HONGKONG);
        mLans.Add(SPANISH);
        mLans.Add(MALAYSIA);
        mLans.Add(JAPANESE);
        mLans.Add(KOREAN);
    }



    public List<string> GetAllLans()
    {
        return mLans;
    }


    public int CurLanIndex()
    {
        return IndexOfLan(GetLan());
    }

    /// <summary>
    /// Returns -1 for a code not in mLans, which is also what CurLanIndex gives when the stored or
    /// system code is missing from the list.
    /// </summary>
    public int IndexOfLan(string lan)
    {
        for (int i = 0; i < mLans.Count; i++)
        {
            if (mLans[i] == lan)
                return i;
        }
        return -1;
    }


    public string GetLan()
    {
        string defaultLan = GetSystemLan();
        // Language
        //   EN 英文
        //   CN 中文
        //   DE 德文
        //   FR 法文
        return CryptoPrefs.GetString("Lan", defaultLan);
    }

    public void ChangeLan(string lan)
    {
        CryptoPrefs.SetString("Lan", lan);
        // Reloads at once so both text tables switch to the new code.
        ReloadResource();
    }

    public void ReloadResource()
    {
        string lan = GetLan();
        UITexts.inst.SetCurLan(lan);
        Texts.inst.SetCurLan(lan);
    }




    public string GetSystemLan()
    {
        // Most languages without their own code map to ENGLISH, Italian and Russian included;
        // Korean gives KOREA, which equals KOREAN. Values not listed, such as
        // SystemLanguage.Hungarian, reach the default and give CHINESE.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Afrikaans:
            case SystemLanguage.Arabic:
            case SystemLanguage.Basque:
            case SystemLanguage.Belarusian:
            case SystemLanguage.Bulgarian:
            case SystemLanguage.Catalan:
                return ENGLISH;
            case SystemLanguage.Chinese:
            case SystemLanguage.ChineseSimplified:
                return CHINESE;
            case SystemLanguage.ChineseTraditional:
                return HONGKONG;
            case SystemLanguage.Czech:
            case SystemLanguage.Danish:
            case SystemLanguage.Dutch:
            case SystemLanguage.English:
            case SystemLanguage.Estonian:
            case SystemLanguage.Faroese:
            case SystemLanguage.Finnish:
                return ENGLISH;
            case SystemLanguage.French:
                return FRENCH;
            case SystemLanguage.German:
                return DEUTSCH;
            case SystemLanguage.Greek:
            case SystemLanguage.Hebrew:
            case SystemLanguage.Icelandic:
            case SystemLanguage.Indonesian:
                return ENGLISH;
            case SystemLanguage.Italian:
                return ENGLISH;
            case SystemLanguage.Japanese:
                return JAPANESE;
            case SystemLanguage.Korean:
                return KOREA;
            case SystemLanguage.Latvian:
            case SystemLanguage.Lithuanian:
            case SystemLanguage.Norwegian:
            case SystemLanguage.Polish:
            case SystemLanguage.Portuguese:
            case SystemLanguage.Romanian:
                return ENGLISH;
            case SystemLanguage.Russian:
                return ENGLISH;
            case SystemLanguage.SerboCroatian:
            case SystemLanguage.Slovak:
            case SystemLanguage.Slovenian:
                return ENGLISH;
            case SystemLanguage.Spanish:
                return SPANISH;
            case SystemLanguage.Swedish:
            case SystemLanguage.Thai:
            case SystemLanguage.Turkish:
            case SystemLanguage.Ukrainian:
            case SystemLanguage.Vietnamese:
            case SystemLanguage.Unknown:
                return ENGLISH;
            default:
                return CHINESE;
        }
    }
}

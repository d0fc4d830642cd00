/*
 * Exposes integer flags and counters as static properties over Unity PlayerPrefs, each reading and
 * writing the key whose string matches the property name. A key that was never written reads back
 * as 0, so every value starts at 0 on a fresh install. The class keeps no state of its own: the
 * values live in PlayerPrefs and are shared with any code using the same key strings.
 */
using UnityEngine;

public static class PlayerPrefValues
{
    /// <summary>
    /// Getter and setter must use the same literal; changing the string leaves any value saved
    /// under the old key unread.
    /// </summary>
    public static int FirstLaunch
    {
        get
        {
            return PlayerPrefs.GetInt("FirstLaunch");
        }
        set
        {
            PlayerPrefs.SetInt("FirstLaunch", value);
        }
    }
    public static int Tutorial
    {
        get
        {
            return PlayerPrefs.GetInt("Tutorial");
        }
        set
        {
            PlayerPrefs.SetInt("Tutorial", value);
        }
    }

    public static int AutoAdsCounter
    {
        get
        {
            return PlayerPrefs.GetInt("AutoAdsCounter");
        }
        set
        {
            PlayerPrefs.SetInt("AutoAdsCounter", value);
        }
    }

    public static int Sound
    {
        get
        {
            return PlayerPrefs.GetInt("Sound");
        }
        set
        {
            PlayerPrefs.SetInt("Sound", value);
        }
    }

    public static int FirstTimeAutoSigin
    {
        get
        {
            return PlayerPrefs.GetInt("FirstTimeAutoSigin");
        }
        set
        {
            PlayerPrefs.SetInt("FirstTimeAutoSigin", value);
        }
    }

    public static int GameIntro
    {
        get
        {
            return PlayerPrefs.GetInt("GameIntro");
        }
        set
        {
            PlayerPrefs.SetInt("GameIntro", value);
        }
    }

    public static int RateApplication
    {
        get
        {
            return PlayerPrefs.GetInt("RateApplication");
        }
        set
        {
            PlayerPrefs.SetInt("RateApplication", value);
        }
    }

    public static int RateApplicationCounter
    {
        get
        {
            return PlayerPrefs.GetInt("RateApplicationCounter");
        }
        set
        {
            PlayerPrefs.SetInt("RateApplicationCounter", value);
        }
    }
    /// <summary>
    /// RateApplication sets this to 1 when the player agrees to rate and back to 0 on ask me later.
    /// </summary>
    public static int RateAppFirstTime
    {
        get
        {
            return PlayerPrefs.GetInt("RateAppFirstTime");
        }
        set
        {
            PlayerPrefs.SetInt("RateAppFirstTime", value);
        }
    }


   
}

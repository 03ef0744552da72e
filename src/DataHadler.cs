/*
 * Holds game-wide state as statics. Per-run values are plain fields that OnGameRestart resets.
 * Counters and settings go through properties backed by PlayerPrefs, so they outlast a single run.
 * The current and previous screen are kept in memory only.
 */
using UnityEngine;

public class DataHadler
{
    #region Common Variables

    public static bool GamePause;
    public static bool GameOver;

    /// <summary>
    /// Fractions in which 1 means full. OnGameRestart sets fuel and health back to 1 but leaves
    /// RemainingBoost unchanged.
    /// </summary>
    public static float RemainingFuel = 1f;
    public static float TruckHealth = 1f;
    public static float RemainingBoost = 1f;

    public static int PerfectLandingCount = 0;
    public static int TotalCoinCollectedPerGame;
    public static int Multiplier = 1;



    #endregion

    #region Level GamePlay
    public static int Inverted = 0;
    public static int TotalRotaion;
    public static int _TotalRotation;
    public static int NextMultiplier = 0;
    public static int _Score;
    public static int _ReviveNo;
    public static int _TotalChkPoint = 1;

    #endregion

    #region Item BAnk
    /// <summary>
    /// Each getter reads PlayerPrefs on every access and returns 0 for a key that has never been
    /// set. Each setter writes straight through under the same key string, so a key misspelt in one
    /// place reads as a different value.
    /// </summary>
    public static int TotalCoinCollected
    {
        set
        {
            PlayerPrefs.SetInt("CoinCollected", value);
        }
        get
        {
            return PlayerPrefs.GetInt("CoinCollected");
        }
    }

    /// <summary>
    /// Stored as the enum's integer value, so an unset key reads back as (Environment)0.
    /// </summary>
    public static Environment Environment
    {
        set
        {
            PlayerPrefs.SetInt("Environment", (int)value);
        }

        get
        {
            return (Environment)PlayerPrefs.GetInt("Environment");
        }
    }

    public static int Running_Mission1
    {
        set
        {
            PlayerPrefs.SetInt("Running_Mission1", value);
        }
        get
        {
            return PlayerPrefs.GetInt("Running_Mission1");
        }
    }

    public static int Running_Mission2
    {
        set
        {
            PlayerPrefs.SetInt("Running_Mission2", value);
        }
        get
        {
            return PlayerPrefs.GetInt("Running_Mission2");
        }
    }

    public static int Running_Mission3
    {
        set
        {
            PlayerPrefs.SetInt("Running_Mission3", value);
        }
        get
        {
            return PlayerPrefs.GetInt("Running_Mission3");
        }
    }
    public static int BoostCount
    {

        set
        {
            PlayerPrefs.SetInt("BoostCount", value);
        }
        get
        {
            return PlayerPrefs.GetInt("BoostCount");
        }
    }

    public static int MagnetCOunt
    {

        set
        {
            PlayerPrefs.SetInt("MagnetCOunt", value);
        }
        get
        {
            return PlayerPrefs.GetInt("MagnetCOunt");
        }
    }

    public static int CoinDoubler
    {

        set
        {
            PlayerPrefs.SetInt("CoinDoubler", value);
        }
        get
        {
            return PlayerPrefs.GetInt("CoinDoubler");
        }
    }



    #endregion

    #region HUB


    /// <summary>
    /// Plain statics with no PlayerPrefs behind them, so they return to their defaults when the
    /// application starts again.
    /// </summary>
    private static ScreenType meScreenName;
    private static PrevScreen meLastSelectedScreen;
    public static int _GameOverCount;

    public static ScreenType ScreenName
    {
        get
        {
            return meScreenName;

        }
        set
        {
            meScreenName = value;
        }
    }

    public static PrevScreen LastSelectedScreen
    {
        get
        {
            return meLastSelectedScreen;
        }
        set
        {
            meLastSelectedScreen = value;
        }
    }


    #endregion


    /// <summary>
    /// Resets the per-run fields for a new run. It does not touch PlayerPrefs values,
    /// RemainingBoost, Inverted, TotalRotaion, _TotalChkPoint or _GameOverCount.
    /// </summary>
    public static void OnGameRestart()
    {

        RemainingFuel = 1f;
        TruckHealth = 1f;
        TotalCoinCollectedPerGame = 0;
        GameOver = false;
        GamePause = false;
        _TotalRotation = 0;
        Multiplier = 1;
        NextMultiplier = 0;
        _Score = 0;
        PerfectLandingCount = 0;
        _ReviveNo = 0;





    }

}

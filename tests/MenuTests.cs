/*
 * Drives the menus through Play: upgrades and car unlocks bought with coins, the store and
 * platform purchases, settings, sound, music shuffling and data reset. A last test checks that
 * progress survives a second Play.Start that reads the saved prefs file. Each test taps named
 * buttons with Play.Do, then reads the game's managers, PlayerPrefs and the Phone record.
 */
using System.Linq;
using Platform;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void UpgradeIsBoughtWithCoinsSavedPaintedAndDisabledAtTheMaximum()
    {
        Play.Start();
        Play.Coins = 10000;
        // Five magnet upgrades are expected to cost 1500 coins in all, leaving 8500. The fifth
        // paints the last bar with the upgrade texture and disables the button.
        for (int i = 0; i < 5; i++) Play.Do("tap 2_MagnetUpgradeBtn");
        MainMenuScreenHandler menu = MainMenuScreenHandler.instance;
        Assert.Equal(5, PlayerPrefs.GetInt("_MagnetUpGradeNo"));
        Assert.Equal(10000 - 1500, Play.Coins);
        Assert.Equal(menu._UpgradeTexture, menu._MagnetUpgrade[4].texture);
        Assert.True(menu._MagnetUpgradeBtn.GetComponent<GUIItemButton>().IsDisabled);
        // A sixth tap on the disabled button charges nothing and opens no screen.
        Play.Do("tap 2_MagnetUpgradeBtn");
        Assert.Equal(8500, Play.Coins);
        Assert.Equal("empty", Play.Screen(1));
    }

    [Fact]
    public void TooFewCoinsOpenTheStoreOrThePopUpOnBuildsWithoutStore()
    {
        Play.Start();
        // With no coins the default build opens the store. A FreeWithOutIAP build shows
        // UDontHaveCoins on screen 2 instead, leaves screen 1 empty and buys nothing.
        Play.Do("tap 2_ShieldUpgradeBtn");
        Assert.Equal("Store", Play.Screen(1));
        Play.Start(eEXTERNAL_Build_Type.FreeWithOutIAP);
        Play.Do("tap 2_ShieldUpgradeBtn");
        Assert.Equal("UDontHaveCoins", Play.Screen(2));
        Assert.Equal("empty", Play.Screen(1));
        Assert.Equal(0, Play.Gm._PowerUp[1].currentUpgrade);
    }

    [Fact]
    public void CarIsUnlockedAndUpgradedAtRisingPricesAndSavedInCarsData()
    {
        Play.Start();
        Play.Coins = 2000;
        // Car 1 starts locked: Play is hidden and its upgrades are disabled until it is unlocked.
        Play.Do("tap 3_SelectCar", "wait 1", "tap 3_NextCarBtn");
        CarSelectionScreen screen = CarSelectionScreen.instance;
        Assert.False(screen._PlayBtn.gameObject.activeSelf);
        Assert.True(screen._FuelUpgradeBtn.GetComponent<GUIItemButton>().IsDisabled);
        Assert.True(screen._DamageResistanceUpgradeBtn.GetComponent<GUIItemButton>().IsDisabled);
        Play.Do("tap 3_UnlockBtn", "tap 2_FuelUpgradeBtn", "tap 2_FuelUpgradeBtn");
        Car car = Play.Gm._Carmanager._Cars[1];
        Assert.True(car._IsAvailable && screen._PlayBtn.gameObject.activeSelf);
        Assert.Equal(2, Play.Gm._NextUnlock);
        Assert.Equal(5, car._FuelCapacity);
        // The costs are an unlock of 1000, then fuel upgrades of 100 and 200, so 2000 - 1300 =
        // 700. After two upgrades the fuel button is disabled at capacity 5.
        Assert.Equal(2000 - 1000 - 100 - 200, Play.Coins);
        Assert.True(screen._FuelUpgradeBtn.GetComponent<GUIItemButton>().IsDisabled);
        CJSON.JSONObject saved = new CJSON.JSONObject(PlayerPrefs.GetString("CarsData"));
        Assert.Equal("True", saved.list[1].GetField("_IsAvailable").ToString());
        Assert.Equal("5", saved.list[1].GetField("_FuelCapacity").ToString());
        // The newly unlocked car becomes the saved selection.
        Assert.Equal(1, PlayerPrefs.GetInt("selectedcar"));
    }

    [Fact]
    public void StorePurchasesAreUnpaidUnlessThePlatformPays()
    {
        Play.Start();
        Play.Do("tap 1_FreeCoinsBtn", "wait 1");
        Assert.Equal("$0.99", StoreManager.instance._CoinPurchaseCost[0].text);
        // By default the platform does not pay, so neither the coin pack nor RemoveAds changes
        // anything.
        Play.Do("tap 2_Coin1Btn", "back", "wait 1", "tap 3_RemoveAds");
        Assert.Equal(0, Play.Coins);
        Assert.False(Play.Gm._IsRemoveAds);
        // Once the platform pays, Coin2 adds 2500 coins, shown on the menu. RemoveAds is saved as
        // 1, hides its button and keeps the banner hidden.
        Phone.PaysPurchases = true;
        Play.Do("tap 3_RemoveAds", "tap 1_FreeCoinsBtn", "wait 1", "tap 2_Coin2Btn", "back", "wait 1");
        Assert.Equal(2500, Play.Coins);
        Assert.Equal("2500", MainMenuScreenHandler.instance._CoinsValue.text);
        Assert.True(Play.Gm._IsRemoveAds);
        Assert.Equal(1, PlayerPrefs.GetInt("CrayOnISADSRemoved"));
        Assert.False(MainMenuScreenHandler.instance._RemoveAdsBtn.gameObject.activeSelf);
        Assert.Equal("hidden", Phone.Banner);
        // The interval is set to 0 so that only the removed-ads flag can keep the full-screen ad
        // from showing at the pause.
        ExternalInterfaceHandler.Instance._AdsHandler._fAdsDisplayInterval = 0;
        Play.Drive();
        Play.Do("tap 1_PauseBtn", "wait 1");
        Assert.Equal("hidden", Phone.Banner);
        Assert.DoesNotContain("full-screen ad", Play.Printed());
    }

    [Fact]
    public void SettingsSaveTheControlAndSlidersAndApplyTheVolume()
    {
        Play.Start();
        // The slider at 0.4 is saved under music, while MUSICVALUE and the playing volume are
        // expected at 0.38; SFXVALUE stays 1.
        Play.Do("tap 3_SettingsBtn", "wait 1", "tap 2_TiltControl", "drag MusicSlider 0.4", "tap PrivacyPolicy");
        Assert.Equal(1, PlayerPrefs.GetInt("Control"));
        Assert.True(Play.Gm._IsTilt);
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("music"), 3);
        Assert.Equal(0.38f, PlayerPrefs.GetFloat("MUSICVALUE"), 3);
        Assert.Equal(0.38f, AudioManager.instance.audio.volume, 3);
        Assert.Equal(1, PlayerPrefs.GetFloat("SFXVALUE"), 3);
        Assert.Contains("[browser] opens", Play.Printed());
        Play.Do("tap 2_TouchControl", "tap 2_Back", "wait 1");
        Assert.True(Play.Gm._Istouch);
        Assert.Equal("empty", Play.Screen(1));
        Assert.True(Play.Gm._ScreenManager.IsInputEnabled);
    }

    [Fact]
    public void MicIsOptedInAndOutOnTheAlphonsoBuild()
    {
        Play.Start(eEXTERNAL_Build_Type.FreeWithAlphonso);
        Play.Do("tap 3_SettingsBtn", "wait 1");
        Assert.Equal("SettingsAlphanso", Play.Screen(1));
        // OptOn turns the microphone on and swaps which opt button shows; OptOff reverses both.
        Play.Do("tap OptOn");
        Assert.True(Phone.MicOn);
        SettingsScreenManager settings = Engine.FindAll<SettingsScreenManager>().Single(m => m.gameObject.activeInHierarchy);
        Assert.True(settings.Optoff.activeSelf && !settings.OptOn.activeSelf);
        Play.Do("tap OptOff");
        Assert.False(Phone.MicOn);
        Assert.True(settings.OptOn.activeSelf);
        // Reopening settings from the car selection screen still shows the Alphanso variant.
        Play.Do("tap 2_Back", "wait 1", "tap 3_SelectCar", "wait 1", "tap 3_SettingsBtn", "wait 1");
        Assert.Equal("SettingsAlphanso", Play.Screen(1));
    }

    [Fact]
    public void SoundOffSilencesMusicAndButtonsAndSoundOnBringsThemBack()
    {
        Play.Start();
        Play.Do("tap Sound_off");
        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        Assert.False(AudioManager.instance._BgAudio.isPlaying);
        // Printed output is drained first so that the check below sees only what the tap prints.
        Play.Printed();
        Play.Do("tap 3_LeatherBoard");
        Assert.DoesNotContain("ButtonClick", Play.Printed());
        Play.Do("tap Sound_on");
        Assert.True(AudioManager.instance._BgAudio.isPlaying);
        Play.Do("tap 3_LeatherBoard");
        Assert.Contains("ButtonClick", Play.Printed());
    }

    [Fact]
    public void MusicIsShuffledWithoutRepeats()
    {
        Play.Start();
        AudioManager audio = AudioManager.instance;
        audio._CurrentList.Clear();
        AudioClip[] played = { audio.SelectAudioClip(), audio.SelectAudioClip(), audio.SelectAudioClip() };
        Assert.Equal(3, played.Distinct().Count());
    }

    [Fact]
    public void ResetDataWipesEverythingAndReloadsTheGame()
    {
        Play.Start();
        Play.Coins = 777;
        GameManager before = Play.Gm;
        // Reset is expected to zero the coins, load a new GameManager on MainMenu and run
        // first-launch setup again; a run after it sends exactly one score.
        Play.Do("tap 4_ResetData", "wait 1");
        Assert.Equal(0, Play.Coins);
        Assert.NotSame(before, Play.Gm);
        Assert.Equal("MainMenu", Play.Screen(0));
        Assert.Equal("Done", PlayerPrefs.GetString("FirstTime"));
        Play.Drive();
        Play.Crash();
        Play.Do("tap 2_NoBtn", "wait 2");
        Assert.Single(Phone.Scores);
    }

    [Fact]
    public void ProgressSurvivesASecondStart()
    {
        Play.Start();
        Play.Coins = 3000;
        // After quit, a second Start that reads Play.PrefsFile is expected to keep the coins left
        // (3000 - 100 for the magnet upgrade - 1000 for the unlock = 1900), the upgrade, the
        // unlocked car and tilt control.
        Play.Do("tap 2_MagnetUpgradeBtn", "tap 3_SelectCar", "wait 1", "tap 3_NextCarBtn", "tap 3_UnlockBtn", "tap 3_SettingsBtn", "wait 1", "tap 2_TiltControl", "quit");
        Play.Start(prefs: Play.PrefsFile);
        Assert.Equal(3000 - 100 - 1000, Play.Coins);
        Assert.Equal(1, Play.Gm._PowerUp[0].currentUpgrade);
        Assert.True(Play.Gm._Carmanager._Cars[1]._IsAvailable);
        Assert.True(Play.Gm._IsTilt);
    }
}

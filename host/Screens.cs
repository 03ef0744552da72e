// The screen prefabs that the three screen managers load by name, made of the game's screen
// classes. A screen's field and the button it stands for are one object.
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// ScreenManager.ShowNextScreen takes the first entry whose object name equals the
        /// requested one, and a name that matches no entry leaves its prefab null, so the entries
        /// need distinct names. Settings and Message each build two entries here, told apart only
        /// by their name and by the mic or message argument.
        /// </summary>
        static GUIItemsManager[] Screens(Transform holder)
        {
            return new GUIItemsManager[]
            {
                MainMenu(holder), CarSelection(holder), Loading(holder), GamePlay(holder), GameOver(holder),
                Pause(holder), Continue(holder), Store(holder), Settings(holder, "Settings", false),
                Settings(holder, "SettingsAlphanso", true), Crashed(holder), ScoreIncreasor(holder), NextMultiplier(holder),
                Message(holder, "HighstScorePopUp", "New high score!"), Message(holder, "UDontHaveCoins", "You don't have enough coins"),
                new ScreenPrefab("empty", holder).Root.AddComponent<EmptyscreenManager>(),
            };
        }

        static GUIItemsManager MainMenu(Transform holder)
        {
            ScreenPrefab s = new ScreenPrefab("MainMenu", holder);
            // Each builder adds the screen component to the prefab's root and returns it, so the
            // returned GUIItemsManager and the root are one object. ScreenManager later clones
            // that whole object with Instantiate, which remaps the component's references to the
            // root's own children onto the clone's children.
            MainMenuScreenHandler m = s.Root.AddComponent<MainMenuScreenHandler>();
            m._PlayBtn = s.Button("3_PlayBtn");
            s.Pulse(m._PlayBtn);
            // This button, like the sound and reset buttons below, is kept in no field, so the
            // screen can reach it only through the object name it was given.
            s.Button("3_SelectCar");
            m._Coinsbtn = s.Button("1_FreeCoinsBtn");
            m._SettingBtn = s.Button("3_SettingsBtn");
            m._HighScroreBtn = s.Button("3_LeatherBoard");
            m._GameCenterBtn = s.Button("3_Achievement");
            // Only the transform of the remove-ads button is kept, while the other buttons are
            // stored whole.
            m._RemoveAdsBtn = s.Button("3_RemoveAds").transform;
            m.ReturnToMenu = s.Button("ReturnToMenu");
            m._MagnetUpgradeBtn = s.Button("2_MagnetUpgradeBtn");
            m._ShieldUpgradeBtn = s.Button("2_ShieldUpgradeBtn");
            m._CoinDoublerUpgradeBtn = s.Button("2_DoublerUpgradeBtn");
            s.Button("Sound_on");
            s.Button("Sound_off");
            s.Button("4_ResetData");
            m._CoinsValue = s.Text("CoinsValue");
            m._MagnetUpgradeCost = s.Text("MagnetUpgradeCost");
            m._ShieldUpgradeCost = s.Text("ShieldUpgradeCost");
            m._coinUpgradeCost = s.Text("CoinDoublerUpgradeCost");
            m._CarTexture = s.Image("Car");
            m._PlusImage = s.Image("Plus");
            m._MagnetCoinImage = s.Image("MagnetCoin");
            m._ShieldCoinImage = s.Image("ShieldCoin");
            m._CoinDoublerCoinImage = s.Image("CoinDoublerCoin");
            // Each upgrade row gets its slot images from one base name with a count of five, and
            // SlotBought and ButtonDisabled are held as plain textures rather than built as items.
            m._MagnetUpgrade = s.Images("MagnetSlot", 5);
            m._ShieldUpgrade = s.Images("ShieldSlot", 5);
            m._CoinDoublerUpgrade = s.Images("CoinDoublerSlot", 5);
            m._UpgradeTexture = Tex("SlotBought");
            m._DesableTexture = Tex("ButtonDisabled");
            return m;
        }

        static GUIItemsManager CarSelection(Transform holder)
        {
            ScreenPrefab s = new ScreenPrefab("CarSelection", holder);
            CarSelectionScreen c = s.Root.AddComponent<CarSelectionScreen>();
            c._PlayBtn = s.Button("3_PlayBtn");
            s.Pulse(c._PlayBtn);
            c._PrevCarBtn = s.Button("3_PrevCarBtn");
            c._NextCarBtn = s.Button("3_NextCarBtn");
            c._UnlockBtn = s.Button("3_UnlockBtn");
            c._BackBtn = s.Button("3_BackBtn");
            c._FuelUpgradeBtn = s.Button("2_FuelUpgradeBtn");
            c._DamageResistanceUpgradeBtn = s.Button("2_DamageUpgradeBtn");
            c._Coinsbtn = s.Button("1_FreeCoinsBtn");
            s.Button("3_SettingsBtn");
            s.Button("Sound_on");
            s.Button("Sound_off");
            c._CoinsValue = s.Text("CoinsValue");
            c._UnlockCostValue = s.Text("UnlockCost");
            c._FuelUpgradeCostValue = s.Text("FuelUpgradeCost");
            c._DamageResistanceUpgradeCostValue = s.Text("DamageUpgradeCost");
            c._LockTitle = s.Image("Locked");
            c._CoinImage = s.Image("UnlockCoin");
            // CurrentCar and _CarTexture point at the same Car image, so a texture set through
            // either field shows on that one item.
            c.CurrentCar = s.Image("Car");
            c._CarTexture = c.CurrentCar;
            c._PlusImage = s.Image("Plus");
            c._FuelCoinImage = s.Image("FuelCoin");
            c._DamageCoinImage = s.Image("DamageCoin");
            c._FuelUpgrade = s.Images("FuelCell", 5);
            c._DamageUpgrade = s.Images("DamageCell", 5);
            // The six car dots pair with the six car textures filled in next, one per index.
            c._CarSelectedIcon = s.Images("CarDot", 6);
            c._CarImage = new Texture2D[6];
            // Textures are looked up by the name of the CarType member for each value from 0 to 5;
            // for example, (CarType)0 gives the name of the member whose value is 0. A value with
            // no member prints as its number, so CarType needs members for all six values, with
            // names matching texture names. GamePlay fills its own _CarImage the same way.
            for (int i = 0; i < 6; i++) c._CarImage[i] = Tex(((CarType)i).ToString());
            c._UpgradeTexture = Tex("CellBought");
            c._NormalTexture = Tex("Cell");
            c._DesableUpgradeBtn = Tex("UpgradeDisabled");
            c._enableUpgradeBtn = Tex("Upgrade");
            c._RedDots = Tex("RedDot");
            c._BlueDots = Tex("BlueDot");
            return c;
        }

        static GUIItemsManager Loading(Transform holder)
        {
            ScreenPrefab s = new ScreenPrefab("LoadingScreen", holder);
            LoadingScreen l = s.Root.AddComponent<LoadingScreen>();
            // Only LoadingText gets starting text here; the two information texts get none.
            l._LoadingText = s.Text("LoadingText", "Loading...");
            l._LeftInformationText = s.Text("LeftInformation");
            l._RightInformationText = s.Text("RightInformation");
            l._LeftCotntrol = s.Image("LeftControl");
            l._RightTexture = s.Image("RightControl");
            // The touch and tilt textures are kept as textures beside the two control images, not
            // built as items of their own.
            l._TouchTexture = Tex("Touch");
            l._TiltTexture = Tex("TiltRight");
            l._leftTiltTexture = Tex("TiltLeft");
            return l;
        }

        static GUIItemsManager GamePlay(Transform holder)
        {
            ScreenPrefab s = new ScreenPrefab("GamePlay", holder);
            GamePlayScreenManager g = s.Root.AddComponent<GamePlayScreenManager>();
            // These four buttons are kept in no field, so GamePlayScreenManager can reach them
            // only by their object names.
            s.Button("1_PauseBtn");
            s.Button("BGControllerButton");
            s.Button("2_FullHealth");
            s.Button("2_ManualBoost");
            g._CoinsValue = s.Text("CoinsValue");
            g._multiplierValue = s.Text("Multiplier");
            g._CarMeter = s.Text("Distance");
            // Both bars go through Bar, so each is an image flattened to a thin strip.
            g._CarStatus = Bar(s, "FuelBar");
            g._LifeStatus = Bar(s, "HealthBar");
            g._Meter = s.Image("Meter").transform;
            g._FuelIcon = s.Image("FuelIcon").transform;
            g._HelthIcon = s.Image("HealthIcon").transform;
            g._CarImage = new Texture2D[6];
            for (int i = 0; i < 6; i++) g._CarImage[i] = Tex(((CarType)i).ToString());
            g._LeftBreak = Brake(s, "LeftBrake");
            g._RightBreak = Brake(s, "RightBrake");
            g._WaitingTime = 2;
            return g;
        }

        /// <summary>
        /// A localScale of (1, 0.05, 1) keeps the image's full width but cuts it to one twentieth
        /// of its unscaled height.
        /// </summary>
        static Transform Bar(ScreenPrefab s, string name)
        {
            Transform bar = s.Image(name).transform;
            bar.localScale = new Vector3(1, 0.05f, 1);
            return bar;
        }

        /// <summary>
        /// Unlike every other item here, the brakes are built through Child, Box and Shape instead
        /// of ScreenPrefab's Image, and only the resulting transform goes back to GamePlay.
        /// </summary>
        static Transform Brake(ScreenPrefab s, string name)
        {
            GameObject brake = Child(s.Root, name, "BtnBoost", 5).At(0, -3, -1);
            Box(brake, new Vector3(1.5f, 1.5f, 1));
            Shape(brake, "Brake");
            return brake.transform;
        }

        static GUIItemsManager GameOver(Transform holder)
        {
            ScreenPrefab s = new ScreenPrefab("GameOver", holder);
            GameOverScreenHadler g = s.Root.AddComponent<GameOverScreenHadler>();
            g._RestartBtn = s.Button("3_RestartBtn");
            // _Restart is the restart button's own transform, not a second object.
            g._Restart = g._RestartBtn.transform;
            g._HomeBtn = s.Button("3_MenuBtn");
            g._ShareBtn = s.Button("3_ShareBtn");
            s.Button("2_UnlockBtn");
            s.Button("1_FreeCoinsBtn");
            s.Button("Sound_on");
            s.Button("Sound_off");
            g._ScoreValue = s.Text("Score");
            g._CurrentDistanceValue = s.Text("Distance");
            g._PreviousBestDistance = s.Text("PreviousBest");
            g._MultiPlierValue = s.Text("Multiplier");
            g._PerFectLandingValue = s.Text("PerfectLandings");
            // Dots and CoinsGained start at "0"; the other score texts get no starting text here.
            g._DotsGanedValue = s.Text("Dots", "0");
            g._CoinsGainedValue = s.Text("CoinsGained", "0");
            return g;
        }

        static GUIItemsManager Pause(Transform holder)
        {
            ScreenPrefab s = new ScreenPrefab("Pause", holder);
            PauseScreenManager p = s.Root.AddComponent<PauseScreenManager>();
            // No Pause button is stored in a field, so the handler can reach them only by object
            // name. The title text is fixed and kept nowhere.
            s.Button("2_ResumeBtn");
            s.Button("2_RestartBtn");
            s.Button("2_HomeBtn");
            s.Button("2_TiltControl");
            s.Button("2_TouchControl");
            s.Text("Title", "Paused");
            return p;
        }

        static GUIItemsManager Continue(Transform holder)
        {
            ScreenPrefab s = new ScreenPrefab("Continue", holder);
            ContinueScreenManager c = s.Root.AddComponent<ContinueScreenManager>();
            s.Button("2_YesBtn");
            s.Button("2_NoBtn");
            c._Coinsbtn = s.Button("1_FreeCoinsBtn");
            c._CoinsValue = s.Text("CoinsValue");
            // The timer text starts showing 10.
            c._Timer = s.Text("Timer", "10");
            c._DistanceValue = s.Text("Distance");
            c._ContinueCostValue = s.Text("ContinueCost");
            c._PlusImage = s.Image("Plus");
            return c;
        }

        static GUIItemsManager Store(Transform holder)
        {
            ScreenPrefab s = new ScreenPrefab("Store", holder);
            StoreManager m = s.Root.AddComponent<StoreManager>();
            s.Button("2_BackBtn");
            // The buttons run from 1 to 6, while the text loop below runs from 0 to 5 and adds 1,
            // so 2_CoinNBtn, PackNCoins and PackNPrice share the same N; for example, i = 0 gives
            // Pack1Coins and Pack1Price.
            for (int i = 1; i <= 6; i++) s.Button("2_Coin" + i + "Btn");
            m._CoinValue = s.Text("CoinsValue");
            // The coin counter and its background are created but switched off, so they start
            // hidden.
            m._CoinValue.gameObject.SetActive(false);
            m._CoinPurchaseCost = new GUIText[6];
            m._CoinPurchaseValue = new GUIText[6];
            for (int i = 0; i < 6; i++)
            {
                m._CoinPurchaseValue[i] = s.Text("Pack" + (i + 1) + "Coins");
                m._CoinPurchaseCost[i] = s.Text("Pack" + (i + 1) + "Price");
            }
            m._CoinBg = s.Image("CoinsBackground");
            m._CoinBg.gameObject.SetActive(false);
            return m;
        }

        /// <summary>
        /// Only the SettingsAlphanso entry passes withMic as true. On the plain Settings screen,
        /// OptOn, Optoff, info and OptOutText are never assigned, so code that uses them there has
        /// to expect them unset.
        /// </summary>
        static GUIItemsManager Settings(Transform holder, string name, bool withMic)
        {
            ScreenPrefab s = new ScreenPrefab(name, holder);
            SettingsScreenManager m = s.Root.AddComponent<SettingsScreenManager>();
            s.Button("2_Back");
            s.Button("2_TiltControl");
            s.Button("2_TouchControl");
            // PrivacyPolicy, like the mic fields, is stored as a GameObject rather than as a
            // button.
            m.PrivacyPolicy = s.Button("PrivacyPolicy").gameObject;
            if (withMic)
            {
                m.OptOn = s.Button("OptOn").gameObject;
                m.Optoff = s.Button("OptOff").gameObject;
                m.info = s.Text("Info", "Ads may listen for TV audio while you play").gameObject;
                m.OptOutText = s.Text("OptOutText", "You can opt out at any time").gameObject;
            }
            // The three sliders share one layout and sit 0.08 apart: music at y 0.5, sfx at 0.42
            // and calibration at 0.34.
            Slider(s, "MusicSlider", HorozontalSlider.SliderType.music, 0.5f);
            Slider(s, "SfxSlider", HorozontalSlider.SliderType.sfx, 0.42f);
            Slider(s, "CalibrationSlider", HorozontalSlider.SliderType.CaliBeration, 0.34f);
            return m;
        }

        static void Slider(ScreenPrefab s, string name, HorozontalSlider.SliderType type, float y)
        {
            // The track image carries the HorozontalSlider, and its two end images are separate
            // items named after it. For example, MusicSliderLeft sits at x 0.21 and
            // MusicSliderRight at x 0.71, on the same y as the track at x 0.5.
            HorozontalSlider slider = s.Image(name, new Vector3(0.5f, y, 1), false).gameObject.AddComponent<HorozontalSlider>();
            slider.sliderType = type;
            slider.leftTexture = s.Image(name + "Left", new Vector3(0.21f, y, 1), false);
            slider.rightTexture = s.Image(name + "Right", new Vector3(0.71f, y, 1), false);
        }

        static GUIItemsManager Crashed(Transform holder)
        {
            ScreenPrefab s = new ScreenPrefab("CrashedPopup", holder);
            CrashedPop c = s.Root.AddComponent<CrashedPop>();
            c.CrashBGObject = s.Image("Crashed");
            // The three crash textures are kept beside the single Crashed image, which is the only
            // item the component holds.
            c.CrashTextures = new[] { Tex("Crashed1"), Tex("Crashed2"), Tex("Crashed3") };
            s.Text("Title", "Crashed!");
            return c;
        }

        static GUIItemsManager ScoreIncreasor(Transform holder)
        {
            ScreenPrefab s = new ScreenPrefab("ScoreIncreasor", holder);
            ScoreIncreaser i = s.Root.AddComponent<ScoreIncreaser>();
            // The ScoreIncreasor text is placed at (0.5, 0.5, 1) and starts with its popup
            // wording.
            i._ScoreIncreasor = s.Text("ScoreIncreasor", "Multiplier +1", new Vector3(0.5f, 0.5f, 1));
            return i;
        }

        static GUIItemsManager NextMultiplier(Transform holder)
        {
            ScreenPrefab s = new ScreenPrefab("NextMultiplier", holder);
            NextMultiplierPopUp n = s.Root.AddComponent<NextMultiplierPopUp>();
            // NextMultiplier gets no starting text here.
            n._NextMultiplier = s.Text("NextMultiplier");
            return n;
        }

        static GUIItemsManager Message(Transform holder, string name, string text)
        {
            ScreenPrefab s = new ScreenPrefab(name, holder);
            // Both message popups use HighestScorePop and keep no field for their text, so they
            // differ only in name and wording. Here the component is added after the item, the
            // reverse of the other builders.
            s.Text("Message", text);
            return s.Root.AddComponent<HighestScorePop>();
        }
    }
}

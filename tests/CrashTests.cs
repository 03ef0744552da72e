/*
 * Plays the game's run loop end to end through the Play helper: pickups, power-ups, ground hits,
 * fuel, pause, Continue, game over and ads. Every test calls Play.Start first, then scripts taps,
 * picks, hits, waits and back presses through Play.Do. It then checks the shared DataHadler
 * fields, saved PlayerPrefs, the Phone record and the screen Play.Screen reports for index 0, 1 or
 * 2. Later steps read Play.Gm and Play.Car from the game that Start loaded.
 */
using System.Linq;
using Platform;
using UnityEngine;
using Xunit;

public class CrashTests
{
    [Fact]
    public void PickupsCountCoinsFillFuelAndStartPowerUps()
    {
        Play.Start();
        Play.Drive();
        // Fuel is set below full so the drum's top-up shows: 0.5 is expected to become 0.52 after
        // the single Fuel1 pick.
        DataHadler.RemainingFuel = 0.5f;
        Play.Do("pick Coin", "pick Fuel1", "pick Box1");
        Assert.Equal(1, DataHadler.TotalCoinCollectedPerGame);
        Assert.Equal(0.52f, DataHadler.RemainingFuel, 2);
        // Only a moving, non-kinematic body tagged Box1 satisfies this, so the Box1 pick is
        // expected to set such a body in motion.
        Rigidbody box = Engine.FindAll<Rigidbody>().First(b => b.CompareTag("Box1") && !b.isKinematic);
        Assert.NotEqual(Vector3.zero, box.velocity);
        // After CoinDoubler one Coin is expected to add 2, taking the total from 1 to 3.
        Play.Do("pick CoinDoubler", "pick Coin");
        Assert.Equal(3, DataHadler.TotalCoinCollectedPerGame);
    }

    [Fact]
    public void PowerUpLastsItsTimeAndThreeSecondsAnUpgradeAndPausesWithTheGame()
    {
        Play.Start();
        // Power-up 1 is set to upgrade 2 before driving. The effect time checked below is 16,
        // which by the test's name is a base of 10 plus 3 for each of the 2 upgrades.
        Play.Gm._PowerUp[1].currentUpgrade = 2;
        Play.Drive();
        Play.Do("tap 1_PauseBtn", "wait 5", "tap 2_ResumeBtn", "wait 1");
        Play.Do("pick Shield", "hit 45");
        // Health stays 1 because the shield is up when the hit of 45 lands; the ground-hit test
        // shows the same hit costing health.
        Assert.Equal(1, DataHadler.TruckHealth);
        PowrUpsManager powerUps = Play.Car.GetComponent<PowrUpsManager>();
        Assert.Equal(16, powerUps._TotalEffectTime);
        // Only unpaused time should count. The resumed stretches run 1 + 13 = 14 seconds and the
        // two 10-second pauses add nothing, so the shield is still up; 2 more seconds make 16 and
        // it ends.
        Play.Do("tap 1_PauseBtn", "wait 10", "tap 2_ResumeBtn", "wait 1", "tap 1_PauseBtn", "wait 10", "tap 2_ResumeBtn", "wait 13");
        Assert.Equal(PowerUpType.SHIELD, powerUps._PowerUpType);
        Play.Do("wait 2");
        Assert.Equal(PowerUpType.NONE, powerUps._PowerUpType);
    }

    [Fact]
    public void MagnetPullsCoinsAndFuelWithinReachEachOnce()
    {
        Play.Start();
        Play.Drive(10);
        // Two coins and a drum touched, then the magnet: it takes the third coin, and a touch
        // while it pulls that coin counts nothing more.
        Play.Do("wait 1.3", "speed 0", "pick Coin", "pick Coin", "pick Fuel1");
        float fuel = DataHadler.RemainingFuel;
        Play.Do("pick Magnet", "wait 0.3", "pick Coin", "wait 1");
        Assert.Equal(3, DataHadler.TotalCoinCollectedPerGame);
        Assert.True(DataHadler.RemainingFuel < fuel);
        Play.Do("speed 10");
        // Fuel is lowered again so that drums pulled over the next 5 seconds show as a rise above
        // 0.5.
        DataHadler.RemainingFuel = 0.5f;
        Play.Do("wait 5");
        Assert.True(DataHadler.TotalCoinCollectedPerGame >= 5);
        Assert.True(DataHadler.RemainingFuel > 0.5f);
    }

    [Fact]
    public void GroundHitsCostHealthByAngleAndResistance()
    {
        Play.Start();
        Play.Drive();
        // The two hits of 45 together are expected to cost 15/90. After 0.6 s, a hit of 20 costs
        // 5/90 halved by a resistance of 2: 1 - 0.1667 - 0.0278 ≈ 0.806.
        Play.Do("hit 45", "hit 45");
        Assert.Equal(1 - 15f / 90, DataHadler.TruckHealth, 3);
        Play.Gm._Carmanager._Cars[0]._DamageResistance = 2;
        Play.Do("wait 0.6", "hit 20");
        Assert.Equal(1 - 15f / 90 - 5f / 90 / 2, DataHadler.TruckHealth, 3);
    }

    [Fact]
    public void EmptyHealthEndsTheRunWithWreckExplosionCrashPopUpAndContinue()
    {
        Play.Start();
        Play.Drive();
        // A hit of 85 is expected to empty the health at once, and 0.1 s is enough for the run to
        // end.
        Play.Do("hit 85", "wait 0.1");
        Assert.True(DataHadler.GameOver);
        Assert.Contains(Engine.Objects, g => g.name.StartsWith("Triangle"));
        Assert.NotNull(Play.Car._TempExplosionPrefab);
        Assert.Equal(17, Play.Car._CarBody.gameObject.layer);
        Assert.Equal("CrashedPopup", Play.Screen(1));
        // The crash pop-up gives way to Continue after 2 s, and the revive counter has reached 1.
        Play.Do("wait 2");
        Assert.Equal("Continue", Play.Screen(1));
        Assert.Equal(1, DataHadler._ReviveNo);
        // A second back while the screen leaves ends the run no second time.
        Play.Do("back", "back", "wait 2");
        Assert.Equal("GameOver", Play.Screen(0));
        Assert.Single(Phone.Scores);
    }

    [Fact]
    public void FuelDrainsByTankAndRunsOutOnlyOnTheGround()
    {
        Play.Start();
        // Browsing to a locked car and back leaves the saved car's tank in use.
        Play.Do("tap 3_SelectCar", "wait 1", "tap 3_NextCarBtn", "tap 3_NextCarBtn", "tap 3_NextCarBtn", "tap 3_BackBtn", "wait 1");
        Play.Drive(1);
        float fuel = DataHadler.RemainingFuel;
        // The drain is 0.1/6 per second for the saved car: over 10 s that is 10 × 0.01667 ≈ 0.167.
        Play.Do("wait 10");
        Assert.Equal(fuel - 10 * (0.1f / 6), DataHadler.RemainingFuel, 3);
        // In the air the tank can reach 0 without ending the run; screen 1 stays empty until the
        // truck lands, and then Continue opens.
        Play.Do("jump 200", "wait 60");
        Assert.Equal(0, DataHadler.RemainingFuel);
        Assert.Equal("empty", Play.Screen(1));
        Play.Do("land", "wait 1");
        Assert.Equal("Continue", Play.Screen(1));
    }

    [Fact]
    public void ContinuePaysDoublingCoinsToReviveAndTimesOut()
    {
        Play.Start();
        Play.Coins = 2000;
        Play.Drive();
        Play.Do("wait 2");
        Play.Crash();
        // With 2000 coins the first revive costs 500 and the second 1000, so 2000 - 500 = 1500 is
        // left after Yes.
        Assert.Equal("500", Engine.FindAll<ContinueScreenManager>().Last()._ContinueCostValue.text);
        Play.Do("tap 2_YesBtn", "wait 1");
        Assert.Equal(1500, Play.Coins);
        Assert.False(DataHadler.GameOver);
        Assert.Equal("GamePlay", Play.Screen(0));
        Assert.Equal(1, DataHadler.TruckHealth);
        Play.Crash();
        Assert.Equal("1000", Engine.FindAll<ContinueScreenManager>().Last()._ContinueCostValue.text);
        // Left unanswered, the countdown runs out within 11 s and the run ends on GameOver.
        Play.Do("wait 11");
        Assert.Equal("GameOver", Play.Screen(0));
    }

    [Fact]
    public void TooFewCoinsToContinueOpenTheStoreAndBackKeepsTheTime()
    {
        Play.Start();
        Play.Drive();
        Play.Crash();
        // Waiting 3 s gets past the 2 s crash pop-up to Continue, and with 0 coins Yes opens the
        // store.
        Play.Do("wait 3", "tap 2_YesBtn", "wait 1");
        Assert.Equal("Store", Play.Screen(1));
        Assert.True(Engine.FindAll<StoreManager>().Last()._CoinValue.gameObject.activeSelf);
        Play.Do("wait 5", "tap 2_BackBtn", "wait 1");
        Assert.Equal("Continue", Play.Screen(1));
        // Had the 5 s spent in the store counted, the reading would be 5 lower; the range expects
        // the countdown held while the store is open.
        Assert.InRange(int.Parse(Engine.FindAll<ContinueScreenManager>().Last()._Timer.text), 5, 7);
        // Yes in the countdown's last moments still opens the store.
        for (int i = 0; i < 100 && Engine.FindAll<ContinueScreenManager>().Last()._Timer.text != "1"; i++) Play.Do("wait 0.1");
        Play.Do("wait 0.8", "tap 2_YesBtn", "wait 1");
        Assert.Equal("Store", Play.Screen(1));
    }

    [Fact]
    public void PauseFreezesTheTruckAndResumeRestoresItsSpeed()
    {
        Play.Start();
        Play.Drive();
        Play.Do("tap 1_PauseBtn", "wait 1");
        float x = Play.Car.transform.position.x;
        // Pausing makes the body kinematic, so the stub's Rigidbody.Move leaves x unchanged over
        // the 2 s wait.
        Assert.True(DataHadler.GamePause && Play.Car.rigidbody.isKinematic);
        Assert.Equal("Pause", Play.Screen(1));
        Assert.False(Play.Gm._ScreenManager.IsInputEnabled);
        Play.Do("wait 2");
        Assert.Equal(x, Play.Car.transform.position.x);
        Play.Do("tap 2_ResumeBtn", "wait 1");
        // Resume is expected to restore the x speed of 30 that the drive had before the pause.
        Assert.Equal(30, Play.Car.rigidbody.velocity.x);
        Assert.True(Play.Gm._ScreenManager.IsInputEnabled);
        // Back while the pause screen still slides in.
        Play.Do("tap 1_PauseBtn", "back", "wait 1");
        Assert.Equal("empty", Play.Screen(1));
        Assert.True(Play.Gm._ScreenManager.IsInputEnabled);
        Play.Do("tap 1_PauseBtn", "wait 1", "tap 2_HomeBtn", "wait 1");
        Assert.Equal("MainMenu", Play.Screen(0));
    }

    [Fact]
    public void GameOverScoresBanksCoinsSavesTheBestAndSendsIt()
    {
        Play.Start();
        Play.Coins = 5;
        Play.Drive();
        // The 35 s drive sets the distance. The 25 Coin picks are expected to bank only 2 coins at
        // game over, added to the 5 already held.
        Play.Do("wait 35");
        for (int i = 0; i < 25; i++) Play.Do("pick Coin");
        Play.Crash();
        Play.Do("tap 2_NoBtn", "wait 2");
        int distance = (int)ScoreHandler.mScrScoreHandler.mfDistanceTravel;
        // The score is twice the whole distance; PeriviousBest keeps the distance and HighScore
        // the score.
        Assert.Equal(distance * 2, DataHadler._Score);
        Assert.Equal(5 + 2, Play.Coins);
        Assert.Equal(distance, PlayerPrefs.GetInt("PeriviousBest"));
        Assert.Equal(distance * 2, PlayerPrefs.GetInt("HighScore"));
        Assert.Equal(distance * 2 + "", Phone.Scores.Last());
        Assert.Equal(distance * 2 + "", GameOverScreenHadler.instance._ScoreValue.text);
        Assert.Equal("2", GameOverScreenHadler.instance._CoinsGainedValue.text);
        Play.Coins = 2500;
        // Two taps on Unlock cost a single 1000-coin unlock, so 2500 - 1000 = 1500 remain, and car
        // 1 is saved as available in CarsData.
        Play.Do("tap 2_UnlockBtn", "tap 2_UnlockBtn");
        Assert.Equal(1500, Play.Coins);
        Assert.True(Play.Gm._Carmanager._Cars[1]._IsAvailable);
        Assert.Equal("True", new CJSON.JSONObject(PlayerPrefs.GetString("CarsData")).list[1].GetField("_IsAvailable").ToString());
        // With every car available and the condition read again, Unlock is expected to charge
        // nothing and print no exception.
        Play.Gm._Carmanager._Cars.ForEach(car => car._IsAvailable = true);
        Play.Gm.RetriveCarUnlockingCondition();
        Play.Do("tap 2_UnlockBtn");
        Assert.Equal(1500, Play.Coins);
        Assert.DoesNotContain("[exception]", Play.Printed());
        Play.Do("tap 3_RestartBtn", "wait 1");
        Assert.Equal("GamePlay", Play.Screen(0));
        // Restart is expected to reset the distance travelled to 0.
        Assert.Equal(0, ScoreHandler.mScrScoreHandler.mfDistanceTravel);
        Play.Crash();
        Play.Do("tap 2_NoBtn", "wait 2", "tap 3_MenuBtn", "wait 1");
        Assert.Equal("MainMenu", Play.Screen(0));
    }

    [Fact]
    public void FullScreenAdsWaitForTheirIntervalThenThirtySeconds()
    {
        Play.Start();
        Play.Drive();
        Play.Do("tap 1_PauseBtn", "wait 1");
        Assert.DoesNotContain("full-screen ad", Play.Printed());
        // The pause screen allows background ads, and resuming forbids them again.
        Assert.True(Phone.BackgroundAdsAllowed);
        Play.Do("tap 2_ResumeBtn");
        Assert.False(Phone.BackgroundAdsAllowed);
        // The first full-screen ad waits for its interval: none at the first pause, one after 60 s
        // more of driving. Fuel is refilled so that the run lasts.
        Play.Do("wait 40");
        DataHadler.RemainingFuel = 1;
        Play.Do("wait 20", "tap 1_PauseBtn", "wait 1");
        Assert.Contains("full-screen ad shown (placement 2)", Play.Printed());
        // Then 30 s must pass between ads: none after 20 s, one after 20 + 10. The DoesNotContain
        // check can pass after the Contains one only because Printed returns what was printed
        // since its previous call.
        Play.Do("tap 2_ResumeBtn", "wait 20", "tap 1_PauseBtn", "wait 1");
        Assert.DoesNotContain("full-screen ad", Play.Printed());
        Play.Do("tap 2_ResumeBtn", "wait 10", "tap 1_PauseBtn", "wait 1");
        Assert.Contains("full-screen ad", Play.Printed());
    }
}

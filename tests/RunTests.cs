/*
 * Each test begins with Play.Start, so game statics, console capture and saved progress start
 * fresh. It then sends text commands through Play.Do and checks game statics and scene objects.
 * Most checks rely on timing: Drive taps Play, waits 3 s and only then sets the speed, so later
 * waits convert directly into distance. Because every test shares these statics, the assembly
 * turns off test parallelization.
 */
using System;
using System.IO;
using System.Linq;
using Platform;
using UnityEngine;
using Xunit;

public class RunTests
{
    [Fact]
    public void PlayBuildsTheRunShowsTheHintsHoldsTheBrakeThenTheHud()
    {
        Play.Start();
        // Half a second after the tap, the three-second start delay is still running, so the
        // loading screen and its hints are showing.
        Play.Do("tap 3_PlayBtn", "wait 0.5");
        Assert.True(PathHandler._ScrPathHandlerInstance.gameObject.activeInHierarchy);
        Assert.DoesNotContain(Engine.Objects, g => g.name == "MenuTruck");
        Assert.Equal("Truck0(Clone)", Play.Car.name);
        Assert.Equal("LoadingScreen", Play.Screen(0));
        Assert.Contains("Touch right", Engine.FindAll<LoadingScreen>().Last()._RightInformationText.text);
        // The speed is set while the loading screen is up, yet the truck stays put until the delay
        // ends.
        Play.Do("speed 10");
        Assert.Equal(0, Play.Car.rigidbody.velocity.x);
        Play.Do("wait 2.5");
        Assert.Equal("GamePlay", Play.Screen(0));
        Assert.Equal("bottom", Phone.Banner);
    }

    [Fact]
    public void DrivingCountsDistanceRaisesTheMultiplierAndLaysTrackAhead()
    {
        Play.Start();
        Play.Drive();
        Vector3 meter = MeterOffsetManager.instance._mMyMaterial.mainTextureOffset;
        Vector3 sky = OffSetManager.instance._mMyMaterial.mainTextureOffset;
        // At speed 30 for 40 s, the truck covers about 30 × 40 = 1200, hence the 1150–1250 range.
        Play.Do("wait 40");
        float distance = ScoreHandler.mScrScoreHandler.mfDistanceTravel;
        Assert.InRange(distance, 1150, 1250);
        Assert.Equal(2, DataHadler.Multiplier);
        Assert.Equal(3000, DataHadler.NextMultiplier);
        Assert.Equal("2", GamePlayScreenManager.instance._multiplierValue.text);
        // Track must already be laid more than 40 units ahead of the truck.
        Assert.Contains(PathHandler._ScrPathHandlerInstance._HardPathParts, part => part.position.x > Play.Car.transform.position.x + 40);
        Assert.InRange(Camera.main.transform.position.x - Play.Car.transform.position.x, 0, 10);
        // The offsets read before the wait must have moved, so the meter and sky textures scroll.
        Assert.NotEqual(meter, (Vector3)MeterOffsetManager.instance._mMyMaterial.mainTextureOffset);
        Assert.NotEqual(sky, (Vector3)OffSetManager.instance._mMyMaterial.mainTextureOffset);
    }

    [Fact]
    public void PassingThePreviousBestShowsTheHighScorePopUp()
    {
        // The best of 100 goes into this file before the game starts, and the same path is passed
        // to Start so the game loads it.
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs.json");
        PlayerPrefs.SetInt("PeriviousBest", 100);
        Play.Start(prefs: PlayerPrefs.FilePath);
        Play.Drive();
        // After 3 s at 30 the distance is about 90, under the best of 100, so no pop-up shows yet.
        // After 0.4 s more it is about 102.
        Play.Do("wait 3");
        Assert.Equal("empty", Play.Screen(2));
        Play.Do("wait 0.4");
        Assert.Equal("HighstScorePopUp", Play.Screen(2));
        Play.Crash();
        Play.Do("tap 2_NoBtn", "wait 2");
        // The first run ended past 100, so the best is set back to 100 so the restarted run
        // crosses it at the same moment.
        PlayerPrefs.SetInt("PeriviousBest", 100);
        Play.Do("tap 3_RestartBtn", "wait 1", "speed 30", "wait 3");
        Assert.Equal("empty", Play.Screen(2));
        Play.Do("wait 0.4");
        Assert.Equal("HighstScorePopUp", Play.Screen(2));
    }

    [Fact]
    public void TouchSpinsTheTruckInTheAirAndTiltTakesOverWhenChosen()
    {
        Play.Start();
        Play.Drive();
        Play.Do("jump 20", "touch right", "wait 0.5");
        Assert.True(Play.Car.rigidbody.angularVelocity.z < -2);
        // After pausing, the tilt option is chosen, so the later left touch does not turn the spin
        // positive.
        Play.Do("lift", "land", "tap 1_PauseBtn", "wait 1", "tap 2_TiltControl", "tap 2_ResumeBtn", "wait 1");
        Play.Do("jump 20", "touch left", "wait 0.5");
        Assert.True(Play.Car.rigidbody.angularVelocity.z < 0);
        // Under tilt, the left arrow key spins the truck the other way, above 2.
        Play.Do("lift", "hold LeftArrow", "wait 0.5");
        Assert.True(Play.Car.rigidbody.angularVelocity.z > 2);
    }

    [Fact]
    public void BrakeBoostFullHealthAndBackgroundButtons()
    {
        Play.Start();
        Play.Drive();
        Play.Do("touch brake");
        Assert.Equal(0, Play.Car.rigidbody.velocity.x);
        Play.Do("lift");
        // Lifting the brake gives the rear-left wheel full motor torque again.
        Assert.Equal(Play.Car._MaxTorque, Play.Car._RLWheelCollider.motorTorque);
        Play.Do("speed 30");
        // Holding Space brakes the truck too.
        Play.Do("hold Space");
        Assert.Equal(0, Play.Car.rigidbody.velocity.x);
        Assert.True(Play.Car._MaxForwardSpeed < 175);
        Play.Do("release Space", "tap 2_ManualBoost", "wait 0.2");
        Assert.True(Play.Car.rigidbody.velocity.x > 1);
        // A hit of 45 followed by the full-health button brings health back to 1.
        Play.Do("hit 45", "tap 2_FullHealth");
        Assert.Equal(1, DataHadler.TruckHealth);
        Play.Do("tap BGControllerButton");
        Assert.True(Play.Gm._BG.GetChild(0).gameObject.activeSelf);
        Play.Do("tap BGControllerButton");
        Assert.False(Play.Gm._BG.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void LevelLandingAfterAHighJumpIsPerfectAndBoostsFromTheSecondOn()
    {
        Play.Start();
        Play.Drive();
        // Two level landings from a jump of 8 both count. From the second one on, the top speed is
        // raised to 250.
        Play.Do("jump 8", "land", "jump 8", "land");
        Assert.Equal(2, DataHadler.PerfectLandingCount);
        Assert.Equal(250, Play.Car._MaxForwardSpeed);
        // Neither a jump of only 4 nor a landing after a 1 s pause in the air adds to the count.
        Play.Do("jump 4", "land", "jump 8", "wait 1", "land");
        Assert.Equal(2, DataHadler.PerfectLandingCount);
    }

    [Fact]
    public void TwoWholeTurnsAddAThousandPointsAndCountAsRightTurns()
    {
        Play.Start();
        Play.Drive();
        Play.Do("jump 40", "touch right", "wait 7", "lift", "land", "speed 0", "roof", "wait 3", "tap 2_NoBtn");
        Assert.Equal(2, DataHadler._TotalRotation);
        Assert.Equal(2, MissionData.RightRotationCoount);
        Assert.Equal(0, MissionData.LeftRotationCount);
        // Two turns add 1000 to the whole-number distance, for example 120.7 gives 120 + 1000 =
        // 1120.
        Assert.Equal((int)ScoreHandler.mScrScoreHandler.mfDistanceTravel + 1000, DataHadler._Score);
    }

    [Fact]
    public void RockingBackAcrossACountedTurnAndForwardAgainAddsNoTurn()
    {
        Play.Start();
        Play.Drive();
        Play.Do("jump 40");
        // -367°, back to -344°, on to -367° again.
        foreach (float spin in new[] { -4f, 4f, -4f })
        {
            Play.Car.rigidbody.angularVelocity = new Vector3(0, 0, spin);
            // At 4 rad/s, the first 1.6 s covers 6.4 rad, about 367°, which counts one turn. Each
            // later 0.1 s step moves 0.4 rad, about 23°.
            Play.Do(MissionData.RightRotationCoount == 0 ? "wait 1.6" : "wait 0.1");
        }
        // Crossing back over the counted turn and forward again leaves the count at one.
        Assert.Equal(1, DataHadler._TotalRotation);
        Assert.Equal(1, MissionData.RightRotationCoount);
    }
}

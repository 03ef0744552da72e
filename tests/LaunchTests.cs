/*
 * Checks a first launch: scene1 opens on MainMenu with the banner hidden, and first-run defaults
 * such as a 1000-coin unlock cost are saved.
 */
using Platform;
using UnityEngine;
using Xunit;

public class LaunchTests
{
    [Fact]
    public void LaunchInitsThePlatformAndLoadsTheGameWithDefaults()
    {
        Play.Start();
        Assert.Equal("scene1", Engine.LoadedScene);
        Assert.Equal("MainMenu", Play.Screen(0));
        Assert.Equal("hidden", Phone.Banner);
        Assert.Equal("Done", PlayerPrefs.GetString("FirstTime"));
        Assert.Equal(3, InitialCarProperties.GetCurFuelCapacity(CarType.RedMonster));
        Assert.Contains("\"_UnlockCost\":\"1000\"", PlayerPrefs.GetString("CarsData"));
    }
}

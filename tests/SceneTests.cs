/*
 * Checks scene-level behaviour: an overlay blocks the screen beneath it, platform requests appear
 * as console lines, and scene helpers work without the run. Play.Printed empties the captured
 * output, so each check only sees lines printed since the last call.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneTests
{
    [Fact]
    public void AnOverlayTakesTheInputOfTheScreenBelowUntilItLeaves()
    {
        Play.Start();
        // The settings overlay sits over the menu, so the leaderboard tap beneath it prints
        // nothing.
        Play.Do("tap 3_SettingsBtn", "wait 1", "tap 3_LeatherBoard");
        Assert.DoesNotContain("leaderboard shown", Play.Printed());
        Play.Do("tap 2_Back", "wait 1", "tap 3_LeatherBoard");
        Assert.Contains("leaderboard shown", Play.Printed());
    }

    [Fact]
    public void PlatformRequestsReachThePhoneAndBackOnTheMenuQuits()
    {
        Play.Start();
        Play.Do("tap 3_Achievement");
        Assert.Contains("[phone] achievements shown", Play.Printed());
        Play.Drive();
        Play.Crash();
        // On the crash screen, back leads to game over, and sharing stays on that screen.
        Play.Do("back", "wait 2", "tap 3_ShareBtn");
        Assert.Equal("GameOver", Play.Screen(0));
        string printed = Play.Printed();
        Assert.Contains("[phone] leaderboard: score", printed);
        Assert.Contains("[phone] live tile: Your Best Score Is", printed);
        Assert.Contains("[phone] share sheet", printed);
        // Back from the main menu asks the engine to quit.
        Play.Do("tap 3_MenuBtn", "wait 1", "back");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void SceneHelpersRunByThemselves()
    {
        Play.Start();
        GameObject[] objects = Engine.Objects.ToArray();
        Assert.Equal(16, objects.First(g => g.name == "Scenery").GetComponent<MeshFilter>().mesh.vertexCount);
        Assert.Equal(0.235f, ((Mesh)Resources.Load("Mesh/PathPartXYUp0")).uv[0].y);
        Assert.Equal(3.6f, objects.First(g => g.name == "GUI Camera").camera.orthographicSize);
        Assert.NotEqual(0, objects.First(g => g.name == "Windmill").transform.eulerAngles.z);
        Assert.NotEqual(Vector3.one, objects.First(g => g.name == "SignPulse").transform.localScale);
        Assert.True(objects.First(g => g.name == "MenuTruck").transform.position.x > -6);
        Play.Drive();
        // Once driving, the front-left wheel must sit at 1.5, checked to two decimals.
        Assert.Equal(1.5f, Play.Car.transform.FindChild("FLWheel").position.y, 2);
        Assert.NotNull(PopupManger.instance);
    }
}

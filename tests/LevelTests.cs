/*
 * Checks the four levels once the menu hands over to them. It covers how hurdles, cars and props
 * are laid on the track, how scenery and cars move as frames run, and how the screen fade leads
 * back to the menu. Each test starts afresh with Start and reaches a level with ToLevel. It then
 * runs frames or a run before reading the positions of named scene objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class LevelTests
{
    [Fact]
    public void LevelOneLaysHurdlesAndMovesItsScenery()
    {
        Start();
        Frames(90);
        // After 90 menu frames, the menu camera must be more than 100 units forward of -1087.
        Assert.True(Find("MenuCamera").transform.position.z > -1087 + 100);
        ToLevel(1);
        Assert.Contains("Case:2", Host.Output);
        // Hurdles 1 to 21 are sorted by z, so the check ignores which hurdle took which slot.
        float[] slots = Enumerable.Range(1, 21).Select(i => Find("Hurdle" + i).transform.position.z).OrderBy(z => z).ToArray();
        // The expected slots are 21 steps of 60 from -900: -900, -840 and so on up to 300.
        Assert.Equal(Enumerable.Range(0, 21).Select(i => -900f + 60 * i), slots);
        Quaternion wheel = Find("RedFrontLeftWheel").transform.rotation;
        StartRun();
        // The run stops once the runner passes z -1020, keeping to the middle lane and jumping any
        // props ahead.
        Run(() => Runner.transform.position.z > -1020);
        Assert.NotEqual(wheel, Find("RedFrontLeftWheel").transform.rotation);
        Assert.Equal(-1028.901f, Find("SW_Candy1").transform.position.z);
        // The other camera trails the runner by 12 units in z, compared to one decimal place.
        Assert.Equal(Runner.transform.position.z - 12, Find("OtherCamera").transform.position.z, 1);
    }

    [Fact]
    public void LevelTwoCarsCrossAndWrap()
    {
        Start();
        ToLevel(2);
        GameObject car = Find("CarOne");
        float x = car.transform.position.x;
        Frames(30);
        Assert.True(car.transform.position.x < x - 4);
        // The car first moves to smaller x, so waiting, for up to 1000 frames, until x exceeds its
        // start shows that it wrapped around.
        Until(() => car.transform.position.x > x, 1000);
        Assert.Equal(-773, car.transform.position.z);
        Frames(450);
        // After 450 more frames, no active object is named exactly Car.
        Assert.Null(Find("Car"));
    }

    [Fact]
    public void LevelThreeVirusesJumpNearTheRunner()
    {
        // The saved Level3 value of 3 is what lets world 3 be picked on the selection screen.
        Start(("Level3", 3));
        ToLevel(3);
        GameObject virus = Find("Virus1");
        // Virus1 must rise more than one unit above the ground while Virus3 stays at ground
        // height.
        Until(() => virus.transform.position.y > Scenes.Ground + 1);
        Assert.Equal(Scenes.Ground, Find("Virus3").transform.position.y);
    }

    [Fact]
    public void LevelFourLaysCarsAndPropsInLanes()
    {
        Start(("Level4", 4));
        ToLevel(4);
        EnemyCarController enemies = Script<EnemyCarController>();
        // Cars and props sit in one of three lanes, at x -4, 0 or 4, and together fill the same
        // 21-slot grid as the hurdles of level one.
        Assert.All(enemies.cars.Concat(enemies.props), t => Assert.Contains(t.position.x, new[] { -4f, 0f, 4f }));
        float[] slots = enemies.cars.Concat(enemies.props).Select(t => t.position.z).OrderBy(z => z).ToArray();
        Assert.Equal(Enumerable.Range(0, 21).Select(i => -900f + 60 * i), slots);
        // The car lanes are joined into one string, so that after a lap at least one car must be
        // in a different lane.
        string lanes = string.Join(",", enemies.cars.Select(t => t.position.x));
        StartRun();
        RunLap();
        Assert.NotEqual(lanes, string.Join(",", enemies.cars.Select(t => t.position.x)));
    }

    [Fact]
    public void TheScreenFadesInAndOutToTheMenu()
    {
        Start();
        ToLevel(1);
        GUITexture fade = Find("ScreenFade").guiTexture;
        Assert.False(fade.enabled);
        Assert.Equal(0, fade.color.a);
        ScreenFadeInOut screen = Script<ScreenFadeInOut>();
        // EndScene is called on every frame until the menu scene has loaded; by then the fade
        // texture must be at least 0.95 opaque.
        Until(() =>
        {
            screen.EndScene();
            return Application.loadedLevelName == "MenuController";
        });
        Assert.True(fade.color.a >= 0.95f);
    }
}

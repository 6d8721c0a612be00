/*
 * Checks the theme, album and victory screens through Scene: delayed scene loads with their
 * analytics, the swap to a spare ShapesManager, wide-screen layout, the picture and background
 * chosen on victory, the celebration waves, the sliding NextLevel button and the level wrap on the
 * next level. Scene.Start builds a fresh scene, and settings events take effect before its first
 * frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JigsawPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests
{
    [Fact]
    public void ChoosingAThemeLoadsLevelSelectAfterHalfASecond()
    {
        Scene.Start("theme");
        // Within 0.4 seconds there is only the button sound; the load comes in the next 0.2, and
        // theme 2 is stored.
        Assert.Equal(new[] { "sound ButtonSound" }, Scene.Feed("press GoLevelSelect 2", "wait 0.4"));
        Assert.Equal(new[] { "load scene LevelSelect" }, Scene.Feed("wait 0.2"));
        Assert.Equal(2, Config.sharedConfig.CurrentTheme);
    }

    [Theory]
    [InlineData("Classic", "GameClassic")]
    [InlineData("ColorBlock", "GameColorBlock")]
    public void LeavingThemesClosesThePageOfTheMode(string mode, string page)
    {
        Scene.Start("theme");
        Assert.Equal(new[] { "sound ButtonSound" }, Scene.Feed("mode " + mode, "press GoBack", "wait 0.4"));
        Assert.Equal(new[] { "load scene Menu", "analytics PageEnd " + page }, Scene.Feed("wait 0.2"));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void AlbumsThatLostAPrefabAreSwappedForACopyOfTheSpare(bool lost)
    {
        Scene.Start("album");
        // An empty event does nothing, so the false case runs only the wait; lost nulls a prefab
        // before the first frame.
        var lines = Scene.Feed(lost ? "lost" : "", "wait 0.1");
        Assert.Equal(lost ? new[] { "destroyed ShapesManager", "made ShapesManagerBack(Clone)" } : new string[0], lines);
        // The clone is named ShapesManagerBack(Clone), so Find finds no ShapesManager after the
        // swap.
        Assert.Equal(!lost, GameObject.Find("ShapesManager") != null);
    }

    [Theory]
    [InlineData(2400, 40, 20, 45, 0.9f)]
    [InlineData(1920, 0, 0, 0, 1f)]
    public void WideScreensMoveTheButtons(int width, float themeDrop, float albumDrop, float nextLevelRise, float bgScale)
    {
        // At 2400 by 1080 the back button drops 40 on themes and 20 on albums, NextLevel rises 45
        // and bg scales to 0.9; at 1920 all stay where Build placed them.
        Scene.Start("theme", width);
        Scene.Feed("wait 0.1");
        Assert.Equal(980 - themeDrop, Scene.Position("back").y);
        Scene.Start("album", width);
        Scene.Feed("wait 0.1");
        Assert.Equal(980 - albumDrop, Scene.Position("back").y);
        Scene.Start("victory", width);
        Scene.Feed("wait 0.1");
        Assert.Equal(150 + nextLevelRise, Scene.Position("NextLevel").y);
        Assert.Equal(bgScale, GameObject.Find("bg").transform.localScale.x);
    }

    [Theory]
    [InlineData("ColorBlock", "ColorBlock2-3")]
    [InlineData("Classic", "Classic2-3")]
    public void VictoryShowsThePictureOfTheThemeAndLevel(string mode, string picture)
    {
        Scene.Start("victory");
        Scene.Feed("mode " + mode, "theme 2", "level 3", "wait 0.1");
        Assert.Equal(picture, GameObject.Find("picture").GetComponent<Image>().sprite.name);
    }

    [Theory]
    [InlineData(1, "cakeBg1")]
    [InlineData(2, "cakeBg2")]
    public void CakeModeShowsItsBackgroundInsteadOfTheShine(int level, string background)
    {
        Scene.Start("victory");
        Scene.Feed("mode CakeMode", "level " + level, "wait 0.1");
        var image = GameObject.Find("background").GetComponent<Image>();
        Assert.Equal(background, image.sprite.name);
        Assert.True(image.enabled);
        // Find skips inactive and destroyed objects, so bg and shine are either hidden or gone.
        Assert.Null(GameObject.Find("bg"));
        Assert.Null(GameObject.Find("shine"));
    }

    [Fact]
    public void CelebrationSendsSevenWavesOfThreeRisingObjects()
    {
        Scene.Start("victory");
        // Nothing is made in the first 0.4 seconds; then each of seven seconds makes three objects
        // and the eighth makes none.
        var made = Scene.Feed("wait 0.4");
        Assert.Empty(made);
        for (int second = 0; second < 8; second++)
        {
            var wave = Scene.Feed("wait 1");
            Assert.Equal(second < 7 ? 3 : 0, wave.Count);
            made.AddRange(wave);
        }
        // All 21 made lines must name the same one of the three kinds, and all its objects end
        // above y = -60.
        string kind = Assert.Single(new[] { "ballon", "bubble", "rocket" }, k => made.All(l => l.Contains(k, StringComparison.OrdinalIgnoreCase)));
        var risen = PlayerLoop.objects.Where(o => o.name.Contains(kind, StringComparison.OrdinalIgnoreCase)).ToList();
        Assert.Equal(21, risen.Count);
        Assert.All(risen, o => Assert.True(o.transform.position.y > -60));
    }

    [Fact]
    public void NextLevelButtonSlidesToTheOriginAfterTenSeconds()
    {
        Scene.Start("victory");
        Scene.Feed("wait 9.9");
        // After about 9.9 seconds the button is still at Build's (1720, 150); by about 10.9 it is
        // on its way, and by about 12 it is at the origin.
        Assert.Equal(new Vector3(1720, 150, 0), Scene.Position("NextLevel"));
        Scene.Feed("wait 1");
        Assert.InRange(Scene.Position("NextLevel").x, 1, 1719);
        Scene.Feed("wait 1.1");
        Assert.Equal(new Vector3(0, 0, 0), Scene.Position("NextLevel"));
    }

    [Theory]
    [InlineData("Classic", 3, "picture121", "GamePage", 1)]
    [InlineData("CakeMode", 2, "picture123", "CakePage", 3)]
    public void NextLevelWrapsAfterTheLastAndLoadsThePageOfTheMode(string mode, int level, string levelEvent, string page, int next)
    {
        Scene.Start("victory");
        // Classic level 3 of 3 wraps to 1 and CakeMode level 2 moves to 3, each loading its own
        // page.
        Scene.Feed("mode " + mode, "theme 2", "level " + level, "levels 3", "selectmode 1", "wait 0.1");
        Assert.Equal(new[] { "sound ButtonSound", "analytics StartLevel " + levelEvent, "load scene " + page }, Scene.Feed("press GoNextLevel"));
        Assert.Equal(next, Config.sharedConfig.CurrentLevel);
    }
}

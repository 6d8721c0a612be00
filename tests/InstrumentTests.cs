/*
 * Drives the xylophone and drum screens through Scene and checks the lines they print: taps, held
 * or sliding fingers on keys, Escape back to the menu with music, and the key layout on two screen
 * heights.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InstrumentTests
{
    [Fact]
    public void TapPlaysTheKeyAndReturnsTheKeyBeforeToIdle()
    {
        Scene.Start("xylophone");
        // On 240-pixel keys, x = 120 and 360 hit Key0 and Key1; the second tap sets Key0 back to
        // Idle before Key1 plays.
        var lines = Scene.Feed("click 120 540", "click 360 540");
        Assert.Equal(new[] { "log 按键0...", "animation Key0 Clicked", "sound Key0", "animation Key0 Idle", "animation Key1 Clicked", "sound Key1" }, lines);
        Assert.Equal("Idle", GameObject.Find("Key0").GetComponent<Animator>().state);
        Assert.Equal("Clicked", GameObject.Find("Key1").GetComponent<Animator>().state);
    }

    [Fact]
    public void HeldFingerDoesNotReplayAndSlidingSwitchesKeys()
    {
        Scene.Start("drum");
        // Assert.Single with a value allows other lines, but only one sound Key0 line over the ten
        // frames the finger is held.
        Assert.Single(Scene.Feed("touch 240 540", "wait 0.2"), "sound Key0");
        // On the drum's 480-pixel keys x = 720 is Key1, so sliding there switches keys.
        Assert.Equal(new[] { "animation Key0 Idle", "animation Key1 Clicked", "sound Key1" }, Scene.Feed("touch 720 540"));
    }

    [Theory]
    [InlineData("xylophone", "GameXylophone")]
    [InlineData("drum", "GameDrum")]
    public void EscapeLeavesForTheMenuAndRestartsTheMusic(string screen, string page)
    {
        Scene.Start(screen);
        Assert.Equal(new[] { "sound ButtonSound", "load scene Menu", "analytics PageEnd " + page, "sound Music" }, Scene.Feed("escape"));
    }

    [Fact]
    public void HeldEscapeLeavesOnceAndMutedMusicStaysOff()
    {
        Scene.Start("drum");
        // Escape stays held through the wait, yet the menu loads only once.
        var lines = Scene.Feed("mute", "escape", "wait 0.2");
        Assert.Single(lines, "load scene Menu");
        Assert.DoesNotContain("sound Music", lines);
    }

    [Theory]
    [InlineData("xylophone", 1200, 0.97f, 65, 300, 910)]
    [InlineData("xylophone", 1080, 1f, 120, 360, 960)]
    [InlineData("drum", 1200, 1f, 240, 720, 960)]
    public void KeysShrinkAndShiftOnlyForEightKeysNear16By10(string screen, int height, float scale, float firstX, float secondX, float imageX)
    {
        Scene.Start(screen, 1920, height);
        Scene.Feed("wait 0.1");
        Assert.Equal(scale, GameObject.Find("Key0").transform.localScale.x);
        Assert.Equal(firstX, Scene.Position("Key0").x);
        Assert.Equal(secondX, Scene.Position("Key1").x);
        Assert.Equal(imageX, Scene.Position("Image").x);
    }
}

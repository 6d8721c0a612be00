/*
 * Checks how Song.BuildSong turns text or grid input into Notes and their start times in
 * Time4Note. Rests only move time forward, duration codes scale the beat, and each repeat begins
 * where the previous pass ended.
 */
using System.Collections.Generic;
using Xunit;

public class SongTests
{
    [Fact]
    public void TextSongAddsNoEntryForRestsWithOrWithoutACode()
    {
        var song = new Song();
        // With a beat of 1, note 1 ends at 1, rest 0:2 reaches 3, note 3 ends at 4, and the bare
        // rest reaches 5.
        song.BuildSong("1 0:2 3 0 5", 1);
        Assert.Equal(new[] { 1, 3, 5 }, song.Notes);
        Assert.Equal(new[] { 0f, 3, 5 }, song.Time4Note);
    }

    [Fact]
    public void GridSongRepeatsFollowEachOther()
    {
        var song = new Song();
        // The rest moves note 3 to 1, and the first pass ends at 1.5, where the second pass
        // begins.
        song.BuildSong(new[] { 1, 0, 3 }, 0.5f, 2);
        Assert.Equal(new[] { 1, 3, 1, 3 }, song.Notes);
        Assert.Equal(new[] { 0f, 1, 1.5f, 2.5f }, song.Time4Note);
    }

    [Fact]
    public void DurationCodesSetTheTimeToTheNextNote()
    {
        var song = new Song();
        // Each gap is the previous note's code times the beat: 2 gives 2, -2 a half, -4 a quarter,
        // 15 gives 1.5, 75 gives 0.75 and 25 gives 0.25.
        song.BuildSong("1:2 1:-2 1:-4 1:15 1:75 1:25 1:4 1", 1);
        Assert.Equal(new[] { 0f, 2, 2.5f, 2.75f, 4.25f, 5, 5.25f, 9.25f }, song.Time4Note);
    }

    [Fact]
    public void PairsTakeHalfABeatEachAndTextRepeatsFollowEachOther()
    {
        var song = new Song();
        // The pair splits the 0.4 beat into 0.2 each, then 1:2 lasts 0.8, so the repeat starts at
        // 1.2.
        song.BuildSong("3_5 1:2", 0.4f, 2);
        Assert.Equal(new[] { 3, 5, 1, 3, 5, 1 }, song.Notes);
        Assert.Equal(new[] { 0f, 0.2f, 0.4f, 1.2f, 1.4f, 1.6f }, song.Time4Note, new FloatComparer());
    }

    [Fact]
    public void UnknownDurationCodeThrows()
    {
        Assert.Throws<KeyNotFoundException>(() => new Song().BuildSong("1:3", 1));
    }

    class FloatComparer : IEqualityComparer<float>
    {
        public bool Equals(float a, float b) => System.Math.Abs(a - b) < 0.0001f;
        /// <summary>
        /// A constant hash leaves every comparison to Equals.
        /// </summary>
        public int GetHashCode(float f) => 0;
    }
}

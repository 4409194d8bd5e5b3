/*
 * Drives the audio, stats and storage example scenes through Host commands and checks the recorded
 * sounds, the GUI lines and the values kept through PlayerPrefs. It also tests StorageUnit's rules
 * for overwriting and parsing. Each test starts with Host.Load, which clears Engine.sounds, so
 * sound checks see only that test's effects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ExampleTests {
	[Fact]
	public void AudioExamplePlaysClipsAndFadesMusicOut() {
		Host.Load("audio");
		Host.Run("press Play random AudioClip from list");
		// Single requires exactly one sound since the load, and the pattern accepts only random0,
		// random1 or random2.
		Assert.Matches("^fgAudio: random[0-2]$", Engine.sounds.Single());
		Host.Run("press Play Music");
		Assert.Contains("fgAudio: music loop", Engine.sounds);
		Assert.Contains("button: Stop Music", Engine.gui);
		Host.Run("press Stop Music");
		// Music still counts as playing right after Stop and has ended 0.5 s later, so stopping
		// does not cut it at once.
		Assert.True(fgAudio.IsMusicPlaying());
		Host.Run("wait 0.5");
		Assert.False(fgAudio.IsMusicPlaying());
		Assert.Contains("button: Play Music", Engine.gui);
	}

	[Fact]
	public void StatsExampleAccumulatesAndClears() {
		Host.Load("stats");
		Host.Run("press Clear stats");
		Host.Run("press Jump!");
		Host.Run("press Jump!");
		Host.Run("press Start playing");
		Host.Run("wait 2");
		Host.Run("press Stop playing");
		Assert.Contains("label: Total jumps: 2", Engine.gui);
		// The upper bound of 2.2 leaves room for time that passes after the two-second wait.
		Assert.InRange(fgStats.GetBest("playtime"), 2f, 2.2f);

		// The stats are kept apart from the storage that the storage example clears.
		Host.Load("storage");
		Host.Run("press Clear storage");
		Host.Load("stats");
		Assert.Contains("label: Total jumps: 2", Engine.gui);

		Host.Run("press Clear stats");
		Assert.Contains("label: Total jumps: 0", Engine.gui);
		Assert.Contains("label: Total playtime: 0", Engine.gui);
	}

	[Fact]
	public void StorageExampleSavesLoadsAndClears() {
		Host.Load("storage");
		Host.Run("type kept string");
		Host.Run("press Save String");
		// A new unit reads PlayerPrefs' file, as after a restart.
		Assert.Equal("kept string", new StorageUnit("persistent", true).GetString("saveString"));
		Host.Run("press Get saved string");
		Assert.Contains("button: Get saved string: kept string", Engine.gui);
		Host.Run("press Clear storage");
		Host.Run("press Get saved string");
		Assert.Contains("button: Get saved string: Nothing to load!", Engine.gui);
		Assert.False(new StorageUnit("persistent", true).Has("saveString"));
	}

	[Fact]
	public void StorageUnitKeepsOldValuesAndReadsBadTextAsZero() {
		StorageUnit unit = new StorageUnit("rules", false);
		// The third argument decides whether an existing value is replaced: the next call passes
		// false, so 1 stays.
		unit.Set("a", 1, true);
		unit.Set("a", 2, false);
		Assert.Equal(1, unit.GetInt("a"));
		// Text that is not a number reads as 0, 0f and false, and so does a key that was never
		// set.
		unit.Set("a", "x", true);
		Assert.Equal(0, unit.GetInt("a"));
		Assert.Equal(0f, unit.GetFloat("a"));
		Assert.False(unit.GetBool("a"));
		Assert.Equal(0, unit.GetInt("missing"));
	}
}

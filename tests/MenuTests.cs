/*
 * Drives the main menu and its Options pages with click, set, key and frames commands, then checks
 * where each setting lands. The checks cover screen, listener volume, speaker mode, quality level,
 * camera effects, shadow distance, player name and the menu's own fields.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Game {
	[Fact]
	public void StartShowsTheMainMenuConnectedWithMusic() {
		Assert.Equal(new[] { "Main Menu", "Find Server", "Create Server", "Options", "Crited", "H A L F - L I F E" }, GUI.last.Select(c => c.text));
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.True(PhotonNetwork.connected);
		Assert.Matches("^Guest[0-9]+$", PhotonNetwork.playerName);
		Assert.True(Menu.audio.isPlaying);
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		// The link's click shows only in what it prints, so standard output is captured for that
		// one command and restored before the assertion.
		Console.SetOut(printed);
		Run("click Crited");
		Console.SetOut(console);
		Assert.Equal("open URL: http://studio.example/", printed.ToString().Trim());
		Run("key F");
		Assert.True(Screen.fullScreen);
	}

	[Fact]
	public void MouseOptionsAndTheCloseButton() {
		// A number in place of a control name, as in set 18 12.5, picks the control by its index
		// in GUI.last, the index that show prints.
		Run("click Options", "set Revers mouse true", "set Mouse lock true", "set 18 12.5");
		Assert.True(Menu.revmouse);
		Assert.True(Menu.mouselook);
		Assert.Equal(12.5f, Menu.mousespeed);
		// The close click's own frame still drew the window, so one more frame is run before
		// GUI.last is checked.
		Run("click close", "frames 1");
		Assert.DoesNotContain(GUI.last, c => c.kind == "Window");
	}

	[Fact]
	public void AudioOptionsSetVolumeMusicAndSpeakers() {
		Run("click Options", "click Audio", "set Play sound false", "frames 1");
		Assert.Equal(0, AudioListener.volume);
		Run("set Play sound true", "set 19 30", "frames 1");
		// The slider set to 30 gives a volume of 0.3, compared to three decimal places.
		Assert.Equal(0.3f, AudioListener.volume, 3);
		Run("set Play music false", "frames 1");
		Assert.False(Menu.audio.isPlaying);
		Run("set High Quality true", "frames 1");
		Assert.Equal(AudioSpeakerMode.Stereo, AudioSettings.speakerMode);
		Run("set High Quality false", "frames 1");
		Assert.Equal(AudioSpeakerMode.Mono, AudioSettings.speakerMode);
	}

	[Fact]
	public void VideoOptionsSetQualityEffectsAndShadows() {
		Run("click Options", "click Video");
		QualityLevel[] levels = { QualityLevel.Fastest, QualityLevel.Good, QualityLevel.Fantastic };
		for (int i = 0; i < 3; i++) {
			// The value is the index of the choice within the pipe-separated control, so 0, 1 and
			// 2 map to levels[i].
			Run("set Fastest|Good|Fantastic " + i);
			Assert.Equal(levels[i], QualitySettings.currentLevel);
		}
		Run("set Effects false", "frames 1");
		Assert.False(Camera.main.GetComponent<Vignetting>().enabled);
		Assert.False(Camera.main.GetComponent<BloomAndLensFlares>().enabled);
		Run("set Shadows false");
		Assert.Equal(0, QualitySettings.shadowDistance);
		Run("set Shadows true");
		Assert.Equal(100, QualitySettings.shadowDistance);
	}

	[Fact]
	public void PlayerOptionsSetNameAndColours() {
		Run("click Options", "click Player", "set 16 GordonFreeman");
		// Only the first ten characters of the name are kept.
		Assert.Equal("GordonFree", PhotonNetwork.playerName);
		Run("set 17 2", "set 19 3", "set CrossHair Transparent true");
		// Setting 2 and 3 comes back as 4 and 5 in qx2 and qx3.
		Assert.Equal(4, Menu.qx2);
		Assert.Equal(5, Menu.qx3);
		Assert.True(Menu.transparent);
	}
}

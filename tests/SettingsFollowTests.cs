/*
 * Checks how the music, sound-effect and control-scheme scripts follow their PlayerPrefs settings
 * and the platform. Music and jingles are SoundBackground objects sharing the static
 * SoundBackground.me, so those tests reset it first. Effects go through SoundEff.Play, and
 * AssignControl stores its choice in a static and writes it back to preferences.
 */
using UnityEngine;
using Xunit;

/// <summary>Sound and control settings as SoundBackground, SoundEff and AssignControl read them.</summary>
public class SettingsFollowTests : GameTest
{
	/// <summary>
	/// Builds a mono clip at 100 samples per second, so its length equals the given seconds: 0.5
	/// gives 50 samples.
	/// </summary>
	static AudioClip Clip(string name, float seconds = 1f) => AudioClip.Create(name, (int)(seconds * 100), 1, 100, false);

	[Fact]
	public void Music_loops_across_scenes_swaps_track_and_follows_the_music_setting()
	{
		// Clears the static music instance left by an earlier test, so this test's object takes
		// its place.
		SoundBackground.me = null;
		Engine.Build(() => Make<SoundBackground>("Music").sound = Clip("town"));
		Engine.Frame();
		AudioSource main = SoundBackground.me.GetComponent<AudioSource>();
		Assert.Equal("mainMusic", SoundBackground.me.name);
		Assert.True(main.isPlaying && main.loop);

		Application.LoadLevel("map");
		Engine.SceneLoaded += scene => Make<SoundBackground>("Music").sound = Clip("map");
		Engine.Frames(2);
		// The first music source survives the load and takes the new scene's clip.
		Assert.False(main == null);
		Assert.Equal("map", main.clip.name);

		PlayerPrefs.SetString("setting_sound_music", "false");
		// The setting is read again each frame, so mute follows it one frame later.
		Engine.Frame();
		Assert.True(main.mute);
		PlayerPrefs.SetString("setting_sound_music", "true");
		Engine.Frame();
		Assert.False(main.mute);
	}

	[Fact]
	public void A_jingle_ducks_the_music_until_it_ends()
	{
		SoundBackground.me = null;
		SoundBackground jingle = null;
		Engine.Build(() =>
		{
			Make<SoundBackground>("Music").sound = Clip("town");
			jingle = Make<SoundBackground>("Win");
			jingle.supSound = true;
			jingle.volume = 0.2f;
			jingle.sound = Clip("win", 0.5f);
		});
		Engine.Frame();
		jingle.Play();
		Engine.Frame();
		// While the 0.5-second jingle plays, the music drops to the jingle's volume of 0.2. Once
		// 0.6 seconds have passed it is back at 1.
		Assert.Equal(0.2f, SoundBackground.me.GetComponent<AudioSource>().volume);
		Engine.Seconds(0.6f);
		Assert.Equal(1f, SoundBackground.me.GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void Effects_play_unless_switched_off_and_default_to_on()
	{
		SoundEff eff = null;
		Engine.Build(() => { eff = Make<SoundEff>("Sound"); eff.soundEff2 = Clip("tap"); });
		Engine.Frame();
		AudioSource source = eff.GetComponent<AudioSource>();
		eff.Play(2);
		Assert.True(source.isPlaying);
		Assert.Equal("tap", source.clip.name);
		// With no setting saved, playing an effect stores "true" as the default.
		Assert.Equal("true", PlayerPrefs.GetString("setting_sound_effects"));

		source.Stop();
		PlayerPrefs.SetString("setting_sound_effects", "false");
		eff.Play(2);
		Assert.False(source.isPlaying);
	}

	/// <summary>
	/// Android defaults to touch and the editor to keyboard. A saved value overrides the platform,
	/// and the result is written back either way.
	/// </summary>
	[Theory]
	[InlineData(RuntimePlatform.Android, null, false)]
	[InlineData(RuntimePlatform.WindowsEditor, null, true)]
	[InlineData(RuntimePlatform.WindowsEditor, "false", false)]
	[InlineData(RuntimePlatform.Android, "true", true)]
	public void Control_scheme_comes_from_the_setting_or_the_platform(RuntimePlatform platform, string saved, bool keyboard)
	{
		Application.platform = platform;
		if (saved != null) PlayerPrefs.SetString("useKeyboardControl", saved);
		Engine.Build(() => Make("Controls", null, typeof(AssignControl)));
		Engine.Frame();
		Assert.Equal(keyboard, AssignControl.keyboard);
		Assert.Equal(keyboard ? "true" : "false", PlayerPrefs.GetString("useKeyboardControl"));
	}
}

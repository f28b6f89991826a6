/*
 * Tests for the music settings. BuildLevel stores a music preference, loads the level and runs one
 * frame. The tests then send button messages to the audio panel and check the saved preference,
 * the displayed number, the music icon and the track volumes. The asserted track volumes are each
 * track's base volume times the preference: at a preference of 0.8, the level track's 0.8 becomes
 * 0.64 and the boss track's 0.6 becomes 0.48.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Job 5: sound settings and music. A level ("Nivel 1") as the game lays it out: the GUICamera with
// AudioMusicLevelManager and its tracks (level, boss, jingle), and the pause menu's audio panel (CanvasAudio),
// whose Music +/- buttons send MusicPlus/MusicMinus to it.
public class SoundTests : EngineTest {
	/// <summary>
	/// Holds references to what the scene builds, since the objects are created inside the scene
	/// callback when the level loads.
	/// </summary>
	class Level {
		public AudioSource[] musica;
		public CanvasAudio panel;
		public Sprite sonando, muda;
	}

	static AudioSource Pista (string name, float volume) {
		AudioSource source = new GameObject (name).AddComponent<AudioSource> ();
		source.clip = new AudioClip ();
		// playOnAwake is off, so any track found playing was started by the music manager.
		source.playOnAwake = false;
		source.volume = volume;
		return source;
	}

	static Level BuildLevel (float music) {
		// Both preferences are saved before the scene loads, so they are already stored when its
		// components start.
		PlayerPrefs.SetFloat ("music", music);
		PlayerPrefs.SetFloat ("fx", 1f);
		Level l = new Level { sonando = new Sprite (), muda = new Sprite () };
		EngineHost.RegisterScene ("Nivel 1", () => {
			new GameObject ("Main Camera").tag = "MainCamera";
			GameObject gui = new GameObject ("GUICamera");
			l.musica = new[] { Pista ("Musica Nivel", 0.8f), Pista ("Musica Boss", 0.6f), Pista ("Musica Fin", 1f) };
			gui.AddComponent<AudioMusicLevelManager> ().audioMusic = l.musica;
			l.panel = new GameObject ("Canvas Audio").AddComponent<CanvasAudio> ();
			l.panel.guicamara = gui;
			l.panel.textoMusic = new GameObject ("Texto Music").AddComponent<Text> ();
			l.panel.textoFx = new GameObject ("Texto Fx").AddComponent<Text> ();
			l.panel.globalMusicImage = new GameObject ("Music").AddComponent<Image> ();
			l.panel.globalFxImage = new GameObject ("Fx").AddComponent<Image> ();
			// Index 0 is the sounding sprite and index 1 the muted one, for both the music and
			// effects icons.
			l.panel.globalMusicSprite = new[] { l.sonando, l.muda };
			l.panel.globalFxSprite = new[] { l.sonando, l.muda };
		});
		EngineHost.LoadScene ("Nivel 1");
		Frames (1);
		return l;
	}

	[Fact]
	public void MusicMinusLowersThePlayingLevelMusic () {
		Level l = BuildLevel (1f);
		Assert.True (l.musica[0].isPlaying);
		// The text shows the preference times ten: 1.0 is shown as "10".
		Assert.Equal ("10", l.panel.textoMusic.text);

		// Two steps of 0.1 take the preference from 1.0 to 0.8, shown as "8".
		l.panel.SendMessage ("MusicMinus");
		l.panel.SendMessage ("MusicMinus");
		Frames (1);

		Assert.Equal (0.8f, PlayerPrefs.GetFloat ("music"), 3);
		Assert.Equal ("8", l.panel.textoMusic.text);
		Assert.Equal (0.64f, l.musica[0].volume, 3);
		Assert.Equal (0.48f, l.musica[1].volume, 3);
		Assert.True (l.musica[0].isPlaying);
		Assert.DoesNotContain (EngineHost.log, line => line.StartsWith ("Error") || line.StartsWith ("Exception"));
	}

	[Fact]
	public void MusicRaisedOneStepFromSilenceGoesBackToSilence () {
		Level l = BuildLevel (0f);
		// A stored preference of 0 starts the level with the muted music icon.
		Assert.Equal (l.muda, l.panel.globalMusicImage.sprite);

		l.panel.SendMessage ("MusicPlus");
		Assert.Equal ("1", l.panel.textoMusic.text);
		// One step up gives a preference of 0.1, and the level track's 0.8 base becomes 0.08.
		Assert.Equal (0.08f, l.musica[0].volume, 3);
		Assert.Equal (l.sonando, l.panel.globalMusicImage.sprite);

		l.panel.SendMessage ("MusicMinus");
		// Compared with no tolerance: one step down from 0.1 must land on exactly 0.
		Assert.Equal (0f, PlayerPrefs.GetFloat ("music"));
		Assert.Equal ("0", l.panel.textoMusic.text);
		Assert.Equal (0f, l.musica[0].volume);
		Assert.Equal (l.muda, l.panel.globalMusicImage.sprite);
	}
}

// Stand-in for the sound manager plug-in and for the audio device: music and effects by name,
// their volumes, stopping them. Each sound started prints one line with its name and the volume it
// plays at; nothing is heard.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class SoundManager
{
	static float musicVolume = 1, sfxVolume = 1, crossDuration;
	static AudioSource music;
	static readonly List<AudioSource> effects = new List<AudioSource>();

	static SoundManager()
	{
		Engine.OnReset += () => { musicVolume = sfxVolume = 1; music = null; effects.Clear(); };
	}

	/// <summary>Plays a clip as the music, in place of the music playing.</summary>
	public static void Play(AudioClip clip, bool loop)
	{
		music = new AudioSource { clipName = "music " + clip.name, loop = loop, volume = musicVolume };
		music.Play();
	}

	/// <summary>Plays an effect by name; float.MaxValue stands for the default volume or pitch.</summary>
	public static AudioSource PlaySFX(string name, bool loop = false, float delay = 0, float volume = float.MaxValue, float pitch = float.MaxValue)
	{
		AudioSource source = new AudioSource { clipName = name, loop = loop, volume = (volume == float.MaxValue ? 1 : volume) * sfxVolume };
		effects.Add(source);
		source.Play();
		return source;
	}

	public static void StopSFX()
	{
		foreach (AudioSource s in effects) s.isPlaying = false;
		effects.Clear();
	}

	public static void StopSFXObject(AudioSource source)
	{
		if (source == null) return;
		source.isPlaying = false;
		effects.Remove(source);
	}

	/// <summary>Sets the music's volume; the music playing goes on at it.</summary>
	public static void SetVolumeMusic(float volume)
	{
		musicVolume = volume;
		if (music != null)
		{
			music.volume = volume;
			Engine.Print(music.clipName + " at volume " + volume.ToString("0.##", CultureInfo.InvariantCulture));
		}
	}

	public static void SetVolumeSFX(float volume) { sfxVolume = volume; }

	/// <summary>How long one music fades into the next; the stand-in plays no fades.</summary>
	public static void SetCrossDuration(float duration) { crossDuration = duration; }

	/// <summary>Fades a source in over the seconds given; the stand-in plays it at once.</summary>
	public static void CrossIn(float seconds, AudioSource source) { }
}

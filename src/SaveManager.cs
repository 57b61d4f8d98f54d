/*
 * Keeps the music and sound switches in a scene singleton. Awake reads them from PlayerPrefs and
 * mutes SoundManager, plus NGUI for sound, when a switch is off. Each property setter writes the
 * flag back and applies the volume at once.
 */
using UnityEngine;

public class SaveManager : MonoBehaviour {

	private static SaveManager instance;
	private bool music;
	private bool sound;

	/// <summary>
	/// The table is not serialized, so inspector values never replace these nine entries; only the
	/// first is built with 2000 and true.
	/// </summary>
	[System.NonSerialized]
	public MinigameInfo[] minigameInfo = new MinigameInfo[]
	{
		new MinigameInfo (2000, true),
		new MinigameInfo (0, false),
		new MinigameInfo (0, false),
		new MinigameInfo (0, false),
		new MinigameInfo (0, false),
		new MinigameInfo (0, false),
		new MinigameInfo (0, false),
		new MinigameInfo (0, false),
		new MinigameInfo (0, false)
	};

	public static SaveManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = GameObject.FindObjectOfType<SaveManager>();
			}
			return instance;
		}
	}

	private void Awake ()
	{
		instance = this;
		
		Load ();
	}

	private void Load ()
	{
		// Missing keys default to 1, so both switches start on when nothing has been saved.
		music = PlayerPrefs.GetInt ("Music", 1) == 1;
		sound = PlayerPrefs.GetInt ("Sound", 1) == 1;

		// Load only mutes; a switch that is on leaves the current volumes untouched.
		if (!music)
		{
			SoundManager.SetVolumeMusic (0);
		}
		
		if (!sound)
		{
			NGUITools.soundVolume = 0;
			SoundManager.SetVolumeSFX (0);
		}
	}

	#region Properties
	public bool Music
	{
		get
		{
			return music;
		}
		set
		{
			music = value;
			PlayerPrefs.SetInt ("Music", music ? 1 : 0);
			SoundManager.SetVolumeMusic (music ? 1 : 0);

		}
	}
	
	public bool Sound
	{
		get
		{
			return sound;
		}
		set
		{
			sound = value;
			PlayerPrefs.SetInt ("Sound", sound ? 1 : 0);
			SoundManager.SetVolumeSFX (sound ? 1 : 0);
			NGUITools.soundVolume = (sound ? 1 : 0);
		}
	}
	#endregion
}

using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the game's sounds, kept across scenes (created on first use). mySounds holds one clip per
/// sound id (ResourceManager.LoadSoundData fills it per map; slot 0 is the map's music). Effects
/// play only while the SFX setting is on and the game is not paused (timeScale 0); music plays only
/// while the music setting is on. setVolume sets the music volume (dimmed in slow motion); callers
/// pass each effect's own volume.
/// </summary>
public class SoundManager : MonoBehaviour
{
	private static SoundManager _instance;

	public AudioClip[] mySounds;

	private AudioSource musicSource;
	private AudioSource sfxSource;
	private float volume = 1f;

	public static SoundManager instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject obj = new GameObject("SoundManager");
				DontDestroyOnLoad(obj);
				_instance = obj.AddComponent<SoundManager>();
			}
			return _instance;
		}
	}

	void Awake()
	{
		_instance = this;
		mySounds = new AudioClip[GameResourceSound.TOTAL_ID_COUNTER];
		musicSource = gameObject.AddComponent<AudioSource>();
		sfxSource = gameObject.AddComponent<AudioSource>();
	}

	/// <summary>
	/// Called when the menu starts: drops the effects still queued by PlayWithDelay and restores
	/// full volume.
	/// </summary>
	public void Init()
	{
		StopAllCoroutines();
		setVolume(1f);
	}

	public float getVolume()
	{
		return volume;
	}

	public void setVolume(float value)
	{
		volume = value;
		musicSource.volume = value;
	}

	public void Play(int id, float vol = 1f)
	{
		PlayClip(mySounds[id], vol);
	}

	public void PlayClip(AudioClip clip, float vol)
	{
		if (clip == null || !GameLoop.instance.gameSettings.isSFXSounds || Time.timeScale == 0f)
		{
			return;
		}
		sfxSource.PlayOneShot(clip, vol);
	}

	public void PlayWithDelay(int id, float delay, float vol = 1f)
	{
		StartCoroutine(PlayDelayed(id, delay, vol));
	}

	private IEnumerator PlayDelayed(int id, float delay, float vol)
	{
		yield return new WaitForSeconds(delay);
		Play(id, vol);
	}

	public void PlayMusic(AudioClip clip, bool loop, float vol)
	{
		musicSource.Stop();
		musicSource.clip = clip;
		musicSource.loop = loop;
		musicSource.volume = vol;
		if (clip != null && GameLoop.instance.gameSettings.isBGSounds)
		{
			musicSource.Play();
		}
	}

	public bool IsPlaying()
	{
		return musicSource.isPlaying;
	}

	public void PauseMusic()
	{
		musicSource.Pause();
	}

	public void ResumeMusic()
	{
		if (musicSource.clip != null && GameLoop.instance.gameSettings.isBGSounds)
		{
			musicSource.Play();
		}
	}

	public void StopMusic()
	{
		musicSource.Stop();
	}
}

public enum Sound_Enum
{
	_BOSS_WARNING = GameResourceSound.INGAME_BOSS_WARNING
}

public enum SoundID
{
	EffBulletFire = GameResourceSound.EFFECT_PLAYER_BULLET
}

/// <summary>
/// Sound table: one element per mySounds slot, with the asset path and the maps that use it.
/// </summary>
public class SoundData
{
	public SoundElem[] soundElem;
}

public class SoundElem
{
	public string path;
	// Maps that need this sound; null means every map.
	public int[] mapIds;

	public bool isRequestSoundLoad(int mapID)
	{
		return mapIds == null || System.Array.IndexOf(mapIds, mapID) >= 0;
	}
}

/*
 * Loads game assets into arrays indexed by DataConst ids, reading some from Unity Resources
 * folders and others from asset bundles held by GameInstance. Sound loading is driven by the
 * current map from AdventureController: it loads the clips that map requests and unloads the rest
 * in SoundManager's array. The static helpers each prepend a Resources subfolder to a name, and
 * LoadVersion splits a text file into lines. isCompleteDownload starts false and nothing in this
 * class changes it.
 */
using System;
using UnityEngine;

public class ResourceManager
{
	public GameObject[] myGameObjects;

	public Transform[] myTransforms;

	public Texture2D[] myTexture2Ds;

	public TextAsset[] myBinary;

	public TextAsset[] myMiniBinary;

	public TextAsset[] myBinaryInMenu;

	public bool isCompleteDownload;

	public ResourceManager()
	{
		isCompleteDownload = false;
	}

	public void LoadGameObject()
	{
		// The size is fixed at 18. Each entry is stored at its own ID slot, not at loop position
		// i, so the first 18 entries of ID_GAMEOJB_LOADING need IDs in 0..17.
		myGameObjects = new GameObject[18];
		for (int i = 0; i < myGameObjects.Length; i++)
		{
			myGameObjects[DataConst.ID_GAMEOJB_LOADING[i].ID] = Resources.Load<GameObject>(DataConst.ID_GAMEOJB_LOADING[i].NAME);
		}
	}

	public void LoadTransform()
	{
	}

	public void LoadTexture2D()
	{
	}

	public void LoadSoundData(SoundData soundData)
	{
		// The map id both decides which sounds are requested and is appended to the background
		// music asset name.
		int mapID = AdventureController.instance.mapID;
		for (int i = 0; i < soundData.soundElem.Length; i++)
		{
			// Clips that this map does not request fall to the else branch, so after the loop the
			// array holds only the current map's clips.
			if (soundData.soundElem[i].isRequestSoundLoad(mapID))
			{
				if (i == 0) // BG music
				{
					// Maps listed in LoadScene.embeddedMusicTrack take their music from Resources,
					// and every other map takes it from its own music bundle.
					bool loadFromContent = true;

					for(int j=0; j<LoadScene.embeddedMusicTrack.Length; j++)
					{
						if(mapID == LoadScene.embeddedMusicTrack[j])
						{
							loadFromContent = false;
							break;
						}
					}

					if(loadFromContent == false)
					{
						// The name is path plus map id; for example, path "bg" on map 3 loads
						// "Sound/Music/bg3".
						SoundManager.instance.mySounds[i] = Resources.Load<AudioClip>("Sound/Music/" + soundData.soundElem[i].path + AdventureController.instance.mapID);
					}
					else
					{
						// The bundle is picked by map id, and the as-cast leaves the slot null if
						// the asset found is not an AudioClip.
						SoundManager.instance.mySounds[i] = GameInstance.libBundleMusics.getBundleAt(mapID).Load(soundData.soundElem[i].path + mapID, typeof(AudioClip)) as AudioClip;
					}
				}
				else
				{
					// Sound effect names do not include the map id, so the same clip is loaded on
					// every map that requests it.
					SoundManager.instance.mySounds[i] = Resources.Load<AudioClip>("Sound/Sfx/" + soundData.soundElem[i].path);
				}
			}
			else
			{
				// unload
				if (SoundManager.instance.mySounds[i] != null)
				{
					// The null check skips slots that were never filled, and clearing the slot
					// lets a later call load the clip again.
					Resources.UnloadAsset(SoundManager.instance.mySounds[i]); // Release
					SoundManager.instance.mySounds[i] = null;
				}
			}
		}
	}

	public void LoadBinary()
	{
		// The size is fixed at 23, and entries are stored at their DataConst ID slot.
		myBinary = new TextAsset[23];
		for (int i = 0; i < myBinary.Length; i++)
		{
			// The test compares loop index i with the two per-map IDs, and those entries get the
			// map id appended to their name, such as NAME + "5" on map 5.
			if (i == DataConst.ID_TEXTASSET_ENEMY_INFO.ID || i == DataConst.ID_TEXTASSET_TOPOGRAPHIC_MAP.ID)
			{
				myBinary[DataConst.ID_TEXTASSET_LOADING[i].ID] = GameInstance.bundleBinary.Load(DataConst.ID_TEXTASSET_LOADING[i].NAME + AdventureController.instance.mapID, typeof(TextAsset)) as TextAsset;
			}
			else
			{
				myBinary[DataConst.ID_TEXTASSET_LOADING[i].ID] = GameInstance.bundleBinary.Load(DataConst.ID_TEXTASSET_LOADING[i].NAME, typeof(TextAsset)) as TextAsset;
			}
		}
	}
	
	public void LoadMiniBinary()
	{
		// The size is fixed at 3, so ID_MINI_TEXTASSET_LOADING IDs must lie in 0..2.
		myMiniBinary = new TextAsset[3];
		for (int i = 0; i < myMiniBinary.Length; i++)
		{
			myMiniBinary[DataConst.ID_MINI_TEXTASSET_LOADING[i].ID] = GameInstance.bundleBinary.Load(DataConst.ID_MINI_TEXTASSET_LOADING[i].NAME, typeof(TextAsset)) as TextAsset;
		}
	}

	public void LoadMenuBinary()
	{
		// The size is fixed at 7, so ID_MENU_TEXTASSET_LOADING IDs must lie in 0..6.
		myBinaryInMenu = new TextAsset[7];
		for (int i = 0; i < myBinaryInMenu.Length; i++)
		{
			myBinaryInMenu[DataConst.ID_MENU_TEXTASSET_LOADING[i].ID] = GameInstance.bundleBinary.Load(DataConst.ID_MENU_TEXTASSET_LOADING[i].NAME, typeof(TextAsset)) as TextAsset;
		}
	}

	public static GameObject[] LoadAll(string name)
	{
		return Resources.LoadAll<GameObject>(name);
	}

	public static UnityEngine.Object Load(string name)
	{
		return Resources.Load<UnityEngine.Object>(name);
	}

	/// <summary>
	/// Resources.Load returns null when nothing of the requested type exists at the path, so
	/// callers must check the result.
	/// </summary>
	public static GameObject LoadPlayer(string name)
	{
		return Resources.Load<GameObject>("Players/" + name);
	}

	public static GameObject LoadEnemy(string name)
	{
		return Resources.Load<GameObject>("Enemys/" + name);
	}

	public static GameObject LoadAircraft(string name)
	{
		return Resources.Load<GameObject>("Enemys/Aircrafts/" + name);
	}

	public static GameObject LoadEnemyShortcut(string name)
	{
		return Resources.Load<GameObject>("EnemyShortcuts/" + name);
	}

	public static GameObject LoadEffect(string name)
	{
		return Resources.Load<GameObject>("Effects/" + name);
	}

	public static GameObject LoadBullet(string name)
	{
		return Resources.Load<GameObject>("Bullets/" + name);
	}

	public static GameObject LoadUtils(string name)
	{
		return Resources.Load<GameObject>("Utils/" + name);
	}

	public static Transform LoadTransformUtils(string name)
	{
		return Resources.Load<Transform>("Utils/" + name);
	}

	public static AudioClip LoadSounds(string name)
	{
		return Resources.Load<AudioClip>("Sounds/" + name);
	}

	public static Texture2D LoadTexture2D(string name)
	{
		return Resources.Load<Texture2D>("Texture2D/" + name);
	}

	public static Material LoadMaterial(string name)
	{
		return Resources.Load<Material>("Materials/" + name);
	}

	public static GameObject LoadBossWeapon(string name)
	{
		return Resources.Load<GameObject>("Enemys/Bosses/BossTurrets/" + name);
	}

	public static string[] LoadVersion(string fileName)
	{
		TextAsset textAsset = Resources.Load<TextAsset>("Utils/" + fileName);
		
		if (textAsset == null)
		{
			// When the file is missing, the result is two identical default version strings
			// instead of null.
			return new string[] { "0.0.1", "0.0.1" };
		}
		
		// "\r\n" is listed first so Windows line endings split once, and StringSplitOptions.None
		// keeps empty entries, so a trailing newline yields an empty last element.
		string[] proj_line = textAsset.text.Split(new string[] { "\r\n", "\n" }, System.StringSplitOptions.None);
		
		return proj_line;
	}
}

/*
 * Each child of this object is a wave carrying an EnemyWaveID. Start hides them all and gives each
 * a Z window of its own z ±117. For example, a child at z 300 gets 183..417. Every frame, only
 * waves whose window contains the main camera's z are kept active.
 */
using UnityEngine;

public class EnemyWaveController : MonoBehaviour {

	public const int widthMap = 117;
	
	private float cameraPosZ;
	
	// Use this for initialization
	void Start () {
		SetActiveWave(false);
		SetWaveMapPos();
	}
	
	// Update is called once per frame
	void Update () {
		cameraPosZ = Camera.main.transform.position.z;
		ActiveWave();
	}
	
	void SetActiveWave(bool active)
	{
		for(int i = 0; i < this.transform.childCount; i++)
		{
			GameObject wave = this.transform.GetChild(i).gameObject;
			if(wave.activeInHierarchy != active)
			{
				wave.SetActive(active);
			}
		}
	}

	void ActiveWave()
	{
		for(int i = 0; i < this.transform.childCount; i++)
		{
			GameObject wave = this.transform.GetChild(i).gameObject;
			EnemyWaveID part = this.transform.GetChild(i).gameObject.transform.GetComponent<EnemyWaveID>();
			if( cameraPosZ >= part.posZ_bot &&  cameraPosZ <= part.posZ_top )
			{
				wave.SetActive(true);
			}
			else
			{
				wave.SetActive(false);
			}
		}
	}
	
	void SetWaveMapPos()
	{
		for(int i = 0; i < this.transform.childCount; i++)
		{
			GameObject wave = this.transform.GetChild(i).gameObject;
			EnemyWaveID part = this.transform.GetChild(i).gameObject.transform.GetComponent<EnemyWaveID>();
			part.posZ_bot = wave.transform.position.z - widthMap;
			part.posZ_top = wave.transform.position.z + widthMap;
		}
	}
}

/*
 * A spawn point that reacts to the camera's top edge as the view moves. When the edge comes within
 * 10 units in z, it shows a warning effect and sound once. When the edge passes, it launches a
 * single pooled bullet from pro and then removes itself. Data loads once, through either Init or
 * Start.
 */
using UnityEngine;
using SoContants;

public class RocketSpawnPoint : Enemy {
	
	GameObject misslesign = null;
	
	public GameObject pro;
	public int BulletId;
	
	bool isDestroy = false;
	bool isInit = false;	
	bool createsign = false;	
	
	private float SignActiceDistance = 10;		
	
	public override void LoadFromEnemyData ()
	{
		EnemyInfo info = GameCore.Instance.eData.getEnemyInfo (gameObject.name);
		
		if (info == null) {
			Utils.LogError ("can't get info of node " + gameObject.name);
			return;
		}		
		UsedMyDataConst(info);
	}
	
	public override void Init() {
		if (!isInit) {
			LoadFromEnemyData();	
			isInit = true;
			// Destroying is the default, so SetIsDestroyNode(false) only takes effect when called
			// after this.
			isDestroy = true;
		}
	}
	
	public void ReBorn () {
		// Lets the warning show again after the point is reused.
		createsign = false;		
	}
		
	public void Start() {
		if(!isInit) {
			LoadFromEnemyData();	
			isInit = true;
			isDestroy = true;
		}
	}
	
	public override void Update() {
		CheckActive ();
	}
	
	public override void CheckActive ()	{
	
		if (GameCore.Instance.isReadyStart) 
		{								
			float topCamera = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetTopCameraByY (transform.position.y);
			// With topCamera at z 50 the warning starts below z 60 and the rocket below z 50; the
			// warning branch runs first, so misslesign is set before SpawnRocket uses it.
			if (transform.position.z < topCamera + SignActiceDistance && !createsign) {
				CreateSign();
			}
			if (transform.position.z < topCamera) {
				SpawnRocket ();
			}
		}
	}

	private void SpawnRocket () {
		misslesign.SetActive (false);
		GameObject bulletInst = GameCore.Instance.poolEnemyBullets.popFromPool (BulletId);
		if (bulletInst != null) {				
			bulletInst.SetActive (true);
			ebscript = bulletInst.GetComponent<EnemyBullet>();
			if (ebscript) {
				ebscript.Reborn ();	
				UpdateBulletInfo ();
			}
			
			Vector3 pos = pro.transform.position;
			// Launch height is fixed at 21 whatever pro's height is.
			pos.y = 21;
			bulletInst.transform.position = pos;
			bulletInst.transform.rotation = pro.transform.rotation;
			GameCore.Instance.poolEnemyBullets.pushToPool (bulletInst, BulletId);
		}
		
		if (isDestroy) {
			MonoBehaviour.Destroy (gameObject);
		} else {
			gameObject.SetActive (false);
		}
	}

	private void CreateSign () {
		if (createsign) {
			return;
		}
		misslesign = Explosion.Play (27, transform.position,null,true,0);	
		SoundManager.instance.Play(8,1);
		createsign = true;
	}

	public void SetIsDestroyNode (bool value)
	{
		isDestroy = value;
	}
}

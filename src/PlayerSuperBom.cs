/*
 * Runs a screen-clearing bomb: a half-second fuse, then a ground effect and camera shake, then
 * half a second later every enemy and enemy bullet is removed and the bomb deactivates itself.
 * Init must run once first to build the one-slot effect pool, and InitBomb then resets the fuse
 * and places the blast point for each use.
 */
using UnityEngine;

public class PlayerSuperBom : MonoBehaviour
{
	const float TIMEEXPLOSE = 0.5f;
	float _timeExplose;
	public float m_movespeed;
	public float m_rotationspeed;
	public int m_damage;
	public GameObject groundFx;
	public float m_maxrotation;
	private float currentrotaion;
	private bool isbomexplose;
	private float lasttimemakedamage;
	private float cameraspeed;
	
	private GameObject m_sign;
	
	private GameObject _boom;
	private Vector3 _posBoom;
	public PoolManager poolBuffBombGroundEf;
	
	public void Init()
	{
		poolBuffBombGroundEf = new PoolManager(1);
		InitPoolFx();
		_timeExplose = 0;
		// This point is overwritten by InitBomb before the blast uses it.
		_posBoom = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, Camera.main.nearClipPlane));
	}
	
	public void InitBomb()
	{
		_timeExplose = 0;
		groundFx.SetActive(false);
		_posBoom = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, Camera.main.nearClipPlane));
		// The blast point sits at the view centre, raised to height 15 and pushed 25 units ahead.
		_posBoom.y = 15;
		_posBoom.z += 25f;
		currentrotaion = 0;
		isbomexplose = false;
		
		CamAttMove a = Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>();
		cameraspeed = a.moveSpeed;
		
	}
	
	public void CreateSign()
	{
		Vector3 pos = Camera.main.transform.position;
		pos.y = 8.0f;
		pos.z += 16.0f;
		
		// Slot 6 of the shared effect pool is taken, placed 16 units ahead of the camera at height
		// 8, and pushed straight back.
		m_sign = GameCore.Instance.poolPowerUpEffect.popFromPool(6);
		m_sign.SetActive(true);
		m_sign.transform.position = pos;
		m_sign.transform.rotation = Quaternion.identity;
		
		GameCore.Instance.poolPowerUpEffect.pushToPool(m_sign,6);
		
	}
	
	void Update () 
	{
		if(!isbomexplose) 
		{
			CheckBomExplose();
		}
	
		if(isbomexplose) {
			UpdateMakeDamage();
		}
	}
	
	void UpdateSignPos()
	{
		m_sign.transform.Translate(Vector3.forward * Time.deltaTime * cameraspeed);
	}
	
	void UpdateMakeDamage()
	{
		if(Time.time > lasttimemakedamage)
		{
			ActivedEnemy.KillAllEnemy();
			GameCore.Instance.ClearAllEnemyBullets();
			gameObject.SetActive(false);
		}
	}
	
	void UpdateMove()
	{
		transform.Translate(Vector3.forward * m_movespeed * Time.deltaTime);
	}
	
	void UpdateRotate()
	{
		if(currentrotaion >= m_maxrotation) 
		{
			return;
		}
		
		transform.Rotate(m_rotationspeed*Time.deltaTime,0,0);
		currentrotaion += m_rotationspeed*Time.deltaTime;
	}
	
	void CheckBomExplose()
	{
		// The fuse counts scaled frame time, e.g. at 60 frames a second it ends after about 30
		// frames.
		if(_timeExplose >= TIMEEXPLOSE) 
		{
			isbomexplose = true;
			lasttimemakedamage = Time.time + 0.5f;	
			PlayGroundFx(_posBoom, isbomexplose);
			Shake();
			
		}
		else
		{
			_timeExplose += Time.deltaTime;
			return;
		}
	}
	private void Shake() {
		CamMoveBehavior c = Camera.main.gameObject.GetComponent<CamMoveBehavior>();	
		c.Shake(2f);
	}
	
	void PlayGroundFx(Vector3 pos, bool active)
	{
		_boom = poolBuffBombGroundEf.popFromPool(0);
		_boom.SetActive(active);
		_boom.transform.position = pos;
		poolBuffBombGroundEf.pushToPool(_boom, 0);
	}
	
	void InitPoolFx ()
	{
		
		InitGroundFx();
	}
	
	void InitGroundFx()
	{
		Vector3 zeropos;
		zeropos.x = 0;
		zeropos.y = 0;
		zeropos.z = 0;
		
		// groundFx is replaced by its own instance, so InitBomb afterwards hides the pooled copy
		// rather than the prefab.
		groundFx = Instantiate(groundFx,zeropos,groundFx.transform.rotation) as GameObject;
		groundFx.SetActive(false);
		poolBuffBombGroundEf.pushToPools(groundFx,0,1);
	}
}

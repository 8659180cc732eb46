/*
 * Flies an enemy projectile forward, then after TimeActiveBomb seconds flips its speed to the
 * negated camera rig speed and starts firing fans of pooled bullets. Bursts repeat every
 * TimeActiveBomb seconds, alternating between two bullet ids, until numBulletChange bursts have
 * fired and the object deactivates. Each burst spreads its bullets symmetrically around this
 * bullet's heading.
 */
using UnityEngine;

public class EnemyBombBullet_2 : EnemyBullet
{
	public float TimeActiveBomb;
	public int BulletId;
	public int BulletId_2;
	
	public int NumberOfBullet = 3;
	public float Angle = 10f;
	public float SpeedBoost = 1;
	
	private float defaultSpeed;
	private float timeactive;
	private int numberbullets;
	private bool isSetSpeed;
	private int countBoom = 0;
	
	public int numBulletChange=4;
	/// <summary>
	/// Captures the speed before the later speed change, so spawned bullets use this value; the
	/// first burst is due TimeActiveBomb seconds from now.
	/// </summary>
	public override void InitConfig()
	{
		countBoom= 0;
		defaultSpeed = GetSpeed();
		isSetSpeed = false;
		timeactive = Time.time + TimeActiveBomb;
		numberbullets = NumberOfBullet;
	}
	
	public override void Update ()
	{
		base.Update ();
		CheckActiveBomb ();
	}
	
	public override void Move ()
	{
		transform.position += transform.forward * Time.deltaTime * GetSpeed ();
	}
	
	private void CheckActiveBomb(){
		if (Time.time > timeactive) {
			if (!isSetSpeed) {
				isSetSpeed = true;
				SetSpeed(Camera.main.transform.parent.gameObject.GetComponent<CamAttMove> ().GetSpeed()*-1,true);
			}
			// Even-numbered bursts use BulletId and odd ones use BulletId_2; with numBulletChange
			// at 4, four bursts fire before deactivation.
			if(countBoom%2==0) BombExplose (BulletId);
			else BombExplose (BulletId_2);
			// Adding to timeactive rather than reading Time.time again keeps bursts on a fixed
			// schedule.
			timeactive += TimeActiveBomb;
			countBoom++;
			if(countBoom == numBulletChange) this.gameObject.SetActive(false);
		}
	}
	
	private void BombExplose (int _bulletId)
	{
		ImpactExplose (1);
		if (numberbullets <= 0)
			numberbullets = 3;
		if (Angle <= 0)
			Angle = 10;
		if (SpeedBoost <= 0)
			SpeedBoost = 1;
		// With an odd count of 3 and Angle 10, bullets go at 0, 10 and -10; an even count of 4
		// gives ±5 and ±15.
		if (numberbullets%2 == 1) {
			CreateBullet(0f,_bulletId);
			numberbullets--;
			for(int i=0;i<numberbullets;i+=2){
				CreateBullet((i/2+1)*Angle,_bulletId);
				CreateBullet(-(i/2+1)*Angle,_bulletId);
			}
		} else {
			CreateBullet(Angle/2f,_bulletId);
			CreateBullet(-Angle/2f,_bulletId);
			numberbullets-=2;
			for(int i=0;i<numberbullets;i+=2){
				float angle = (i/2+1)*Angle+Angle/2f;
				CreateBullet(angle,_bulletId);
				CreateBullet(-angle,_bulletId);
			}
		}
		numberbullets = NumberOfBullet;
	}
	
	
	private void CreateBullet(float angle,int _bulletId){
		GameObject _obj = GameCore.Instance.poolEnemyBullets.popFromPool (_bulletId);
		if (_obj != null) {
			_obj.SetActive(true);
			EnemyBullet bullet = _obj.GetComponent<EnemyBullet>();
			if(bullet){
				bullet.SetSpeed(defaultSpeed * SpeedBoost);
				bullet.SetDamage(GetDamage());
				bullet.SetTimeMakeDamage(GetTimeMakeDamage());
				bullet.SetRocketInfo(rocketinfo);
				bullet.Reborn();
			}
			_obj.transform.position = this.transform.position;
			_obj.transform.rotation = this.transform.rotation;
			// The yaw offset is added to this bullet's own rotation, so the fan is centred on its
			// heading.
			_obj.transform.Rotate(0,angle,0);
			_obj.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet[_bulletId].m_rootscale;
			GameCore.Instance.poolEnemyBullets.pushToPool(_obj,_bulletId);
		}
	}
}

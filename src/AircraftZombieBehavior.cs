/*
 * Moves the object along a velocity set by Init while rolling it about Z. FixedUpdate adds 0.2 of
 * downward speed each step, and Update pitches its nose toward 50 degrees. Below y -1 it
 * deactivates if GameCore's zombie data holds its id.
 */
using UnityEngine;

public class AircraftZombieBehavior : MonoBehaviour
{
	Vector3 target;
	Vector3 tmpRotation;
	public float rotateSpeed;
	public GameObject[] waterFx;
	public GameObject[] groundFx;
	int idZombie;

	public void Init(){

		tmpRotation = new Vector3 (0, 0, rotateSpeed);
		target = transform.forward;


	}
	
	// Update is called once per frame
	void Update () {

		float angle = Mathf.MoveTowardsAngle(transform.eulerAngles.x, 50, 40 * Time.deltaTime);
		angle = Mathf.Clamp(angle, 0, 50);

		transform.eulerAngles = new Vector3(angle, transform.eulerAngles.y, transform.eulerAngles.z);
	}


	void FixedUpdate ()
	{
		rigidbody.MovePosition(rigidbody.position + target * Time.deltaTime);
		rigidbody.MoveRotation (rigidbody.rotation * Quaternion.Euler (tmpRotation * Time.deltaTime));

		// The downward speed compounds over physics steps: after 10 steps the velocity has lost 2
		// units per second of height.
		target.y -= 0.2f;


		if(transform.position.y <= -1){
			for(int i =0; i < GameCore.Instance.zombieData.zombie.Length; i++){
						if(GameCore.Instance.zombieData.zombie[i].id == idZombie){
							gameObject.SetActive(false);
						}
					}
		}
	}

	void PlayWaterFx(Vector3 pos){
		for(int i =0; i < waterFx.Length; i++){
			Instantiate(waterFx[i],pos, Camera.main.transform.rotation);
		}
	}

	void PlayGroundFx(Vector3 pos){
		for(int i =0; i < groundFx.Length; i++){
			Instantiate(groundFx[i],pos, Camera.main.transform.rotation);
		}
	}

	public void setIdZombie(int value){
		this.idZombie = value;
	}
}

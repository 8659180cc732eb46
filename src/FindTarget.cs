/*
 * Flies this object toward a point in the 3D world that sits behind a skill slot in the game-play
 * menu, then triggers the player's skill on arrival. Each frame, Update first recomputes that
 * point with UpdateTarget, then faces it and moves forward by m_speed per second. After moving, it
 * checks the distance. Touching a collider tagged "Player" has the same result as arriving:
 * ActiveSkill on the player's CPlayer, explosion 22, and the object is deactivated.
 */
using UnityEngine;

public class FindTarget : MonoBehaviour {
	//inspector
	public float m_speed;

	private GameObject m_target;
	private Vector3 m_target_pos;

	public void SetTarget(GameObject target) { m_target = target; }

	/// <summary>
	/// Turns about the y axis by at most 5 degrees per call, so repeated calls sweep toward the
	/// target. For example, 12 degrees off turns 5, then 5, then snaps the remaining 2. The sign of
	/// the cross product's y picks the turn direction.
	/// </summary>
	public void RotateToTarget(Vector3 target) {
		Vector3 gameObjectDir = target - transform.position;
		Vector3 gameObjectForwardDir = transform.forward;
		float angle = Vector3.Angle(gameObjectDir, gameObjectForwardDir);
		Vector3 myCross = Vector3.Cross(gameObjectDir, gameObjectForwardDir);

		if (angle > 5.0f)
		{
			if (myCross.y > 0.0f) { transform.Rotate( 0.0f, -5.0f, 0.0f); }
			else { transform.Rotate( 0.0f, 5.0f, 0.0f); }
		}
		else
		{
			if (myCross.y > 0.0f) { transform.Rotate( 0.0f, -angle, 0.0f); }
			else { transform.Rotate( 0.0f, angle, 0.0f); }
		}
	}

	void OnEnable () {

	}
	
	// Update is called once per frame
	void Update () {
		//find target
		UpdateTarget();
		//di chuyen
		gameObject.transform.LookAt(m_target_pos);
		// Translate is in local space, so after LookAt this moves straight at the target.
		transform.Translate(Vector3.forward * m_speed * Time.deltaTime);
		//check toi noi
		UpdateReachTarget();
	}

	void UpdateReachTarget() {
		float distance = Vector3.Distance(transform.position, m_target_pos);
		if (distance < 0.2) {
			CPlayer player = GameInstance.mainPlayer.GetComponent<CPlayer>();
			player.ActiveSkill();//kich hoat skill tren player
			Explosion.Play(22, m_target_pos, null);
			gameObject.SetActive(false); //reach target thi disable object
		}
	}

	void UpdateTarget() {
		//find skill ui
		PlayerSkillManager player = GameInstance.mainPlayer.GetComponent<PlayerSkillManager>();
		// The slot used is the skill list child whose index equals the current count of active
		// skills.
		int index = player.NumberOfActiveSkill();
		GameObject objList = InGameMenu.Instance.GetListSkill();
		Vector3 target_pos = objList.transform.GetChild(index).transform.position;
		GameObject cam_ngui = GameObject.Find("GamePlayMenu/Camera");
		// The menu camera may sit under a cloned menu object, so both names are tried.
		if (cam_ngui == null) { cam_ngui = GameObject.Find("GamePlayMenu(Clone)/Camera"); }
		Vector3 target_pos_serc = cam_ngui.camera.WorldToScreenPoint(target_pos);
		// Depth 20 places the converted point 20 units in front of the main camera.
		target_pos_serc.z = 20;
		Vector3 target_pos_world = Camera.main.ScreenToWorldPoint(target_pos_serc);
		m_target_pos = target_pos_world;
	}

	// collect
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			CPlayer player = GameInstance.mainPlayer.GetComponent<CPlayer> ();
			player.ActiveSkill (); //kich hoat skill tren player
			Explosion.Play (22, GameInstance.mainPlayer.transform.position, GameInstance.mainPlayer.transform);
			gameObject.SetActive (false); //reach target thi disable object
		}
	}

	void UpdateReachPlayer() {
		Ray reachtarget_ray = Camera.main.ScreenPointToRay(Camera.main.WorldToScreenPoint(gameObject.transform.position));
		RaycastHit hit;
		// The layer mask 1 << 10 limits hits to layer 10, within 100 units along the ray from the
		// main camera through this object.
		if (Physics.Raycast(reachtarget_ray, out hit, 100, 1 << 10))
		{
			CPlayer player = GameInstance.mainPlayer.GetComponent<CPlayer>();
			player.ActiveSkill();//kich hoat skill tren player
			Explosion.Play(22, GameInstance.mainPlayer.transform.position, GameInstance.mainPlayer.transform);
			gameObject.SetActive(false); //reach target thi disable object
		}
	}
}

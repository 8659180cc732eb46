/*
 * Drives the aircraft selection screen, with three player models placed on the xEquip anchors.
 * Init runs on enable and resets the selection to index 0. selectIndex rotates the choice and
 * animates the models, and it blocks further input until onFinishMove re-enables it. Stats come
 * from aircraftinfos, read in blocks of three per aircraft. OnGoWaiting and OnRetryGoing swap the
 * Go button with a waiting animation.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Net.Sockets;

public class RegisterIndex : MonoBehaviour
{
	public Transform[] xEquip;
	
	public GameObject playerContainer;
	public GameObject []player;
	public GameObject equioments;
	public GameObject playerInfo;
	public GameObject waitingConnectAnim;
	public GameObject btnGo;

	public UILabel infoState;
	public UILabel infoAir;
	public UILabel name;

	public UILabel []option;

	private int curIndex;

	private bool canChoose = true;

	/// <summary>
	/// Used in place of the player's aircraftinfos only when those are null.
	/// </summary>
	private int[] aircraftinfos = new int[9];

	void OnEnable()
	{
		Init();
	}

	void OnDisable()
	{
		onExit();
	}
	private void Init()
	{
		playerContainer.SetActive(true);
		curIndex = 0;
		MenuMng.Instance.setAvatarId(0);

		if (GameInstance.mainPlayerInfo.aircraftinfos != null)
		{
			aircraftinfos = GameInstance.mainPlayerInfo.aircraftinfos;
		}

		string stringDefault = TextResource.Instance.GetText(207);
		infoState.text = stringDefault;

		stringDefault = TextResource.Instance.GetText(208);
		name.text = stringDefault;

		stringDefault = TextResource.Instance.GetText(211);
		infoAir.text = stringDefault;

		for (int i = 0; i < option.Length; i ++)
		{
			// Stats are read from a block of three per aircraft. For example, curIndex 2 and i 1
			// read index 7, and the health value there is integer-divided by 10, so 250 becomes
			// 25.
			int value = aircraftinfos[i + 3 * curIndex];
			if (i == 1)
			{
				value = value / 10; //Health value
			}
			option[i].text = string.Empty + value.ToString();
		}

		for (int i = 0; i < player.Length; i++)
		{
			SetActivePlayer(player[i], false);
		}

		// Init places player[0] on slot 0, and only that model is animated.
		setPosition(player[0], 0);
		setPosition(player[1], 1);
		setPosition(player[2], 2);

		SetActivePlayer(player[0], true);
	}

	public void onFinishMove()
	{
		if (!canChoose)
		{
			SetActivePlayer(player[curIndex], true);
			canChoose = true;
		}
	}

	/// <summary>
	/// Index 0 and input during a move are ignored. Index 2 steps back and any other index steps
	/// forward, wrapping within 0–2, so from 0 a step back gives 2.
	/// </summary>
	public void selectIndex(int _index)
	{
		if (_index == 0 || !canChoose) {
			return;
		}

		canChoose = false;

		if (_index == 2) {
			_index = curIndex - 1;
		}else
		{
			_index = curIndex + 1;
		}

		if (_index > 2) {
			_index = 0;
		}else if (_index < 0) {
			_index = 2;
		}
		curIndex = _index;
		MenuMng.Instance.setAvatarId(curIndex);
		TweenAlpha tw = equioments.GetComponent<TweenAlpha>();
		tw.ResetToBeginning();
		tw.Play(true);

		// All models stop animating during the move, and onFinishMove later animates only the
		// selected one.
		for (int i = 0; i < player.Length; i++) {
			SetActivePlayer(player[i], false);
		}

		// The selected player always moves to xEquip[0]. With curIndex 1, player[1] goes to slot
		// 0, player[2] to slot 1 and player[0] to slot 2.
		if (curIndex == 0) {
			movePlayer(player[0], 0);
			movePlayer(player[1], 1);
			movePlayer(player[2], 2);
		}
		else if (curIndex == 1) {
			movePlayer(player[0], 2);	
			movePlayer(player[1], 0);
			movePlayer(player[2], 1);
		}
		else {
			movePlayer(player[0], 1);	
			movePlayer(player[1], 2);
			movePlayer(player[2], 0);
		}

		TweenPosition tt = playerInfo.GetComponent<TweenPosition>();
		tt.ResetToBeginning();
		tt.Play(true);
		// _index equals curIndex here, so aircraft 1 shows text entries 209 and 212.
		string stringDefault = TextResource.Instance.GetText(208 + _index);
		name.text = stringDefault;
		
		stringDefault = TextResource.Instance.GetText(211 + _index);
		infoAir.text = stringDefault;

		for (int i = 0; i < option.Length; i ++)
		{
			int value = aircraftinfos[i + 3 * curIndex];
			if (i == 1)
			{
				value = value / 10; //Health value
			}
			option[i].text = string.Empty + value.ToString();
		}
	}

	/// <summary>
	/// When active, the model swings between its current position and one offset by +1.5 x and −2 y
	/// over 2.5 s, with its rotation tween on. When inactive, both tweens are disabled.
	/// </summary>
	private void SetActivePlayer(GameObject _obj, bool _is)
	{
		GameObject wpn = _obj.transform.FindChild("WeaponSlot").gameObject;
		PlayerWeaponManager player = _obj.GetComponent<PlayerWeaponManager>();
		TweenRotation twR = _obj.GetComponent<TweenRotation>();
		TweenPosition twP = _obj.GetComponent<TweenPosition>();
		twR.enabled = _is;
		if (_is) {
			twP.style = UITweener.Style.PingPong;
			twP.duration = 2.5f;
			twP.from = new Vector3(_obj.transform.position.x, _obj.transform.position.y, _obj.transform.position.z);
			twP.to = new Vector3(_obj.transform.position.x + 1.5f, _obj.transform.position.y - 2, _obj.transform.position.z);
			twP.ResetToBeginning();
			twP.Play(true);

		} else {

			twP.enabled = _is;
		}
	}
	
	/// <summary>
	/// The tween is disabled before it is reconfigured, and then plays once over 0.5 s from the
	/// current position to the anchor.
	/// </summary>
	private void movePlayer(GameObject _obj, int _index)
	{
		TweenPosition tt = _obj.GetComponent<TweenPosition>();
		tt.enabled = false;
		tt.style = UITweener.Style.Once;
		tt.duration = 0.5f;
		tt.from = _obj.transform.position;
		tt.to = xEquip[_index].position;
		tt.ResetToBeginning();
		tt.Play(true);
	}

	private void setPosition(GameObject _obj, int _index)
	{
		_obj.transform.position = xEquip[_index].position;
	}

	private void onExit()
	{
		playerContainer.SetActive(false);
	}

	public void OnGoWaiting()
	{
		btnGo.SetActive(false);
		waitingConnectAnim.SetActive(true);
	}
	public void OnRetryGoing() 
	{
		btnGo.SetActive(true);
		waitingConnectAnim.SetActive(false);
	}
}

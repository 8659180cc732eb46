/*
 * GunBossSingle with one extra public Animator field, anim.
 */
using UnityEngine;

public class GunBossTunel : GunBossSingle {

	public Animator anim;
}

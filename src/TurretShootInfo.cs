/*
 * Pairs a barrel's settings with the Animator that plays its shots, set at construction or later.
 */
using UnityEngine;

public class TurretShootInfo {
	public BarrelInfo barrel;
	public Animator anim;
	public TurretShootInfo() {
		barrel = new BarrelInfo();
		anim = new Animator();
	}
	public TurretShootInfo(BarrelInfo b,Animator a) {
		barrel = b;
		anim = a;
	}
	public void SetTurretShootInfo(BarrelInfo b,Animator a) {
		barrel = b;
		anim = a;
	}
}

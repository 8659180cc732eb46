/*
 * Enemy subclass adding nothing; Enemy's behaviour applies unchanged.
 */
using UnityEngine;

public class GunMultiTurretsRotate : Enemy {

}

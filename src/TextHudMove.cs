/*
 * Moves its object along direction at 0.2 units per second in local space; RandomDirection
 * randomizes only x and y.
 */
using System;
using UnityEngine;

public class TextHudMove : MonoBehaviour
{
    private Vector3 direction = Vector3.up;

    public void RandomDirection()
    {
        this.direction.x = UnityEngine.Random.Range(-1f, 1f);
        this.direction.y = UnityEngine.Random.Range(-1f, 1f);
    }

    private void Update()
    {
        base.transform.Translate(this.direction * 0.2f * Time.deltaTime);
    }
}

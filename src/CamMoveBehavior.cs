/*
 * Sets the camera's fixed tilt, field of view and far clip. It also shakes the camera's
 * grandparent transform on request and provides helpers that project points onto a horizontal
 * plane. Shake timing uses unscaled time, so the shake keeps running when the time scale is
 * changed. The grandparent, not the camera, is moved, and it is restored to the position saved
 * when the shake began.
 */
using System;
using UnityEngine;


public class CamMoveBehavior : MonoBehaviour {
    bool requestShake;
    float shakeEndTime;
    Vector3 originalPos;

    float shakeAmp;
    float shakeDefaultAmp;

    void Awake() {
        requestShake = false;
        shakeAmp = 0.3f;
        shakeDefaultAmp = shakeAmp;
        InitCamInfo();
    }

    void InitCamInfo() {
        transform.localRotation = Quaternion.Euler(-35, 0, 0);
        gameObject.GetComponent<Camera>().fieldOfView = 57;
        gameObject.GetComponent<Camera>().farClipPlane = 140;
    }

    void Start() {
        originalPos = transform.parent.parent.position;
    }

    void Update() {
        if (requestShake) {
            if (shakeEndTime > Time.unscaledTime) {
                // On each shake frame the grandparent is placed at a random point within shakeAmp
                // of the world origin.
                transform.parent.parent.position = UnityEngine.Random.insideUnitSphere * shakeAmp;
            } else {
                transform.parent.parent.position = originalPos;
                requestShake = false;
                // Resets the amplitude, so a value set through SetShakeAmp lasts for one shake
                // only.
                shakeAmp = shakeDefaultAmp;
            }
        }
    }

    public void Shake(float shakeDuration) {
        // Calls made during a shake only push back the end time. The position saved at the start
        // is kept, so a shaken position is never saved.
        if (!requestShake) {
            originalPos = transform.parent.parent.position;
        }
        requestShake = true;
        shakeEndTime = Time.unscaledTime + shakeDuration;
    }

    /// <summary>
    /// Intersects the line from this camera through ObjectPoint with the plane y = Y. Example:
    /// camera at (0,30,0) and object at (0,10,20) give m = 20/-20 = -1 and deltaZ = (20-30)*-1 =
    /// 10, so the hit point is (0,20,10).
    /// </summary>
    public Vector3 GetRayCastHitPoint(Vector3 ObjectPoint, float Y = 20) {
        Vector3 rayHitPoint = new Vector3();
        rayHitPoint.y = Y;

        float m = (ObjectPoint.z - transform.position.z) / (ObjectPoint.y - transform.position.y);
        float deltaZ = (Y - transform.position.y) * m;
        rayHitPoint.z = deltaZ + transform.position.z;

        float m1 = (ObjectPoint.x - transform.position.x) / (ObjectPoint.y - transform.position.y);
        float deltaX = (Y - transform.position.y) * m1;
        rayHitPoint.x = deltaX + transform.position.x;

        return rayHitPoint;
    }

    /// <summary>
    /// Returns the z where a ray tilted at a fixed 63.5 degrees meets the plane y = Y. With the
    /// camera 10 units above the plane, that is about 20 units ahead in z.
    /// </summary>
    public float GetTopCameraByY(float Y = 20) {
        float m = Mathf.Tan(63.5f * Mathf.Deg2Rad);
        return gameObject.transform.position.z + m * (gameObject.transform.position.y - Y);
    }

    public float GetBottomCameraByY(float Y = 20) {
        // Uses the same method at 6.5 degrees, so a camera 10 units above the plane gives about
        // 1.14 units ahead.
        float m = Mathf.Tan(6.5f * Mathf.Deg2Rad);
        return gameObject.transform.position.z + m * (gameObject.transform.position.y - Y);
    }

    public void SetShakeAmp(float value) {
        shakeAmp = value;
    }
}

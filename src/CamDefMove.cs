/*
 * Drags this object across the ground plane while the left mouse button is held, keeping x between
 * -3.5 and 3.5 and z between 80 and 745. On each frame of a drag, the offset from the press point
 * is converted to viewport units through the CamDefense camera and applied as movement in world
 * space.
 */
using UnityEngine;


public class CamDefMove : MonoBehaviour {
    Vector3 originalPosition;
    bool isMoveCam;
    Camera defCam;
    float moveSpeed = 5;

    // Use this for initialization
    void Start() {
        defCam = GameObject.Find("CamDefense").camera;
    }

    // Update is called once per frame
    void Update() {
        if (Input.GetMouseButtonDown(0)) {
            originalPosition = Input.mousePosition;
            isMoveCam = true;
        }

        if (Input.GetMouseButtonUp(0)) {
            isMoveCam = false;
        }


        if (isMoveCam) {
            Vector3 pos = new Vector3();
            bool hasOutBoundary = false;

            // Each check rebuilds pos from the current position. When both axes are out of bounds,
            // the z check overwrites pos, so x is corrected on a later frame. Resetting the anchor
            // makes the drag continue from the clamped spot.
            if (transform.position.x < -3.5f) {
                pos = new Vector3(-3.5f, transform.position.y, transform.position.z);
                hasOutBoundary = true;
            }
            if (transform.position.x > 3.5f) {
                pos = new Vector3(3.5f, transform.position.y, transform.position.z);
                hasOutBoundary = true;
            }
            if (transform.position.z < 80f) {
                pos = new Vector3(transform.position.x, transform.position.y, 80f);
                hasOutBoundary = true;
            }
            if (transform.position.z > 745f) {
                pos = new Vector3(transform.position.x, transform.position.y, 745f);
                hasOutBoundary = true;
            }

            if (hasOutBoundary) {
                transform.position = pos;
                originalPosition = Input.mousePosition;
            } else {
                // The anchor stays at the press point, so speed grows with how far the mouse has
                // moved since the press. A drag of a tenth of the viewport width moves 0.5 units
                // per frame along x. Dragging right gives a negative offset and moves the object
                // left.
                Vector3 pos1 = defCam.ScreenToViewportPoint(originalPosition - Input.mousePosition);
                Vector3 move = new Vector3(pos1.x * moveSpeed, 0, pos1.y * moveSpeed);
                transform.Translate(move, Space.World);
            }

        }
    }
}

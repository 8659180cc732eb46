/*
 * Keeps one global cursor state shared through static fields: a spawned graphics object and an
 * active flag. setGraphics must run before UpdateMoving, which moves that object. defaultCursor
 * destroys the object and clears the flag.
 */
using UnityEngine;

public class MyCursor : MonoBehaviour
{
	static GameObject cursorGraphics;
	static bool isGraphicsCursor = false;

	//Cac ham dung khi nhe, quay...
	public static void activeGraphicsCursor () { isGraphicsCursor = true; }
	public static void setGraphics(GameObject obj) {
		cursorGraphics = Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
	}
	public static bool isSetGraphics() { return cursorGraphics != null; }
	public static void defaultCursor() {
		if (cursorGraphics) { Destroy (cursorGraphics); }
		isGraphicsCursor = false;
	}
	
	public static bool isGraphicsCursorActive() { return isGraphicsCursor; }
	
	public static void UpdateMoving (Vector3 mousePosition) {
		cursorGraphics.transform.position = mousePosition;
	}
}

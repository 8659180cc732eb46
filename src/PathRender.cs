/*
 * Draws a spline gizmo through this object's child positions in child order. It works in edit mode
 * too and is yellow by default, red when the object is selected.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PathRender : MonoBehaviour {
    public Color gizmosColor = Color.yellow;
    private float t_temp;

    void OnDrawGizmos()
    {
        DrawGizmos(gizmosColor);
    }

    void OnDrawGizmosSelected()
    {
        DrawGizmos(Color.red);
    }

    void DrawGizmos(Color color)
    {
        Vector3[] path = new Vector3[this.transform.childCount];

        for (int i = 0; i < this.transform.childCount; ++i)
        {
                path[i] = this.transform.GetChild(i).position;
        }

        Spline.GizmoDraw(path, t_temp, color);
    }
}

/*
 * Draws the camera's view volume as an editor gizmo, yellow by default and red when the object is
 * selected. The gizmo matrix is scaled by the aspect ratio on x, so a frustum or box drawn square
 * takes the camera's true width. The previous gizmo color and matrix are restored afterwards.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
public class DebugCamera : MonoBehaviour
{
    public Color gizmosColor = Color.yellow;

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
        float fieldOfView = camera.fieldOfView;
        float orthographicSize = camera.orthographicSize;
        float farClipPlane = camera.farClipPlane;
        float nearClipPlane = camera.nearClipPlane;
        float aspect = camera.aspect;

        Color pre_color = Gizmos.color;
        Gizmos.color = color;
        Matrix4x4 pre_martix = Gizmos.matrix;

        Gizmos.matrix = Matrix4x4.TRS(transform.position, transform.rotation, new Vector3(aspect, 1, 1));

        if(camera.orthographic)
        {
            // Centres the box halfway between the near and far planes: near 1 and far 11 put it at
            // z 6 with depth 10.
            Gizmos.DrawWireCube(new Vector3(0, 0, (farClipPlane - nearClipPlane) / 2 + nearClipPlane), new Vector3(orthographicSize * 2, orthographicSize * 2, farClipPlane - nearClipPlane));
        }
        else
        {
            Gizmos.DrawFrustum(Vector3.zero, fieldOfView, farClipPlane, nearClipPlane, 1);
        }

        Gizmos.color = pre_color;
        Gizmos.matrix = pre_martix;
    }
}

/*
 * Draws a green grid gizmo of Colume columns and Row rows over a Width by Heigh area. The grid is
 * centred in z on this object and in x on the world origin.
 */
using UnityEngine;

public class EnemyGridDebug : MonoBehaviour {

    public float Heigh;
    public float Width;
    public int Colume;
	public int Row;

    void OnDrawGizmos()
    {
        Gizmos.color = Color.green;

        float p = -Width / 2;
        // Draws Colume+1 vertical lines so both edges appear: Width 10 with Colume 5 gives lines
        // at x -5, -3, -1, 1, 3 and 5.
        for (int i = 0; i <= Colume; ++i)
        {
            Vector3 backupPos = new Vector3(p, transform.position.y, transform.position.z + Heigh / 2);
            Vector3 startPos = new Vector3(p, transform.position.y, transform.position.z - Heigh / 2);
            Gizmos.DrawLine(backupPos, startPos);
            p += Width / Colume;
        }

        float q = transform.position.z - Heigh / 2;
        // Draws Row horizontal lines starting at the near edge, so the far edge gets no line.
        for (int i = 0; i < Row; ++i)
        {
            Vector3 backupPos = new Vector3(Width/2, transform.position.y, q);
            Vector3 startPos = new Vector3(-Width/2, transform.position.y, q);
            Gizmos.DrawLine(backupPos, startPos);
            q += Heigh / Row;
        }
    }
}

/*
 * Draws a bordered health bar with Unity's immediate-mode GUI, so it must be called from OnGUI.
 * Textures and styles are built lazily on first use and kept in static fields that every bar
 * shares.
 */
using UnityEngine;

public class HPBar {
	public static Texture2D staticBoxBgTexture;
	public static Texture2D staticBoxFgTexture;
	public static Texture2D staticBoxBorderTexture;
	
	public static GUIStyle staticBoxBGStyle;
	public static GUIStyle staticBoxFGStyle;
	public static GUIStyle staticBoxBorderStyle;
	
	/// <summary>
	///  ve thanh mau
	/// </summary>
	/// <param name='x'>
	///  vi tri x.
	/// </param>
	/// <param name='y'>
	///  vi tri y.
	/// </param>
	/// <param name='w'>
	///  chieu rong.
	/// </param>
	/// <param name='h'>
	///  chieu cao.
	/// </param>
	/// <param name='color'>
	///  mau do thi.
	/// </param>
	public static void DrawHpBar (float x, float y, float w, float h, float percent, Color color)
    {
        if (staticBoxBgTexture == null)
        {
            staticBoxBgTexture = new Texture2D(1, 1);
            staticBoxBgTexture.SetPixel(0, 0, Color.gray);
            staticBoxBgTexture.Apply();
        }

        // Built once with the first call's color; later calls with another color still draw with
        // this texture while it exists.
        if (staticBoxFgTexture == null)
        {
            staticBoxFgTexture = new Texture2D(1, 1);
            staticBoxFgTexture.SetPixel(0, 0, color);
            staticBoxFgTexture.Apply();
        }
        if (staticBoxBorderTexture == null)
        {
            staticBoxBorderTexture = new Texture2D(1, 1);
            staticBoxBorderTexture.SetPixel(0, 0, Color.white);
            staticBoxBorderTexture.Apply();
        }

        // Each style shows its 1x1 texture stretched over the box as a flat color.
        if (staticBoxBGStyle == null)
        {
            staticBoxBGStyle = new GUIStyle();
            staticBoxBGStyle.normal.background = staticBoxBgTexture;
        }

        if (staticBoxFGStyle == null)
        {
            staticBoxFGStyle = new GUIStyle();
            staticBoxFGStyle.normal.background = staticBoxFgTexture;
        }

        if (staticBoxBorderStyle == null)
        {
            staticBoxBorderStyle = new GUIStyle();
            staticBoxBorderStyle.normal.background = staticBoxBorderTexture;
        }
        // Drawn in order border, background, fill, each over the last; the border rectangle is one
        // pixel larger on every side.
        GUI.Box(new Rect(x - 1, y - 1, w + 2, h + 2), GUIContent.none, staticBoxBorderStyle);
        GUI.Box(new Rect(x, y, w, h), GUIContent.none, staticBoxBGStyle);
        // percent is on a 0 to 100 scale: w 80 and percent 25 give a 20-pixel fill starting at x.
        GUI.Box(new Rect(x, y, w * percent / 100f, h), GUIContent.none, staticBoxFGStyle);
    }
}

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Frees the textures of the UI widgets under its object while they are not shown (the in-game
/// "RecUnLoad" root, IGMMng) and puts them back on the widgets (MenuMng.Start). RmTexture keeps
/// each released texture with its widget, so ReloadTexture restores the same ones.
/// </summary>
public class UnloadAsset : MonoBehaviour
{
	private List<UITexture> widgets = new List<UITexture>();
	private List<Texture> textures = new List<Texture>();

	public void RmTexture()
	{
		foreach (UITexture widget in GetComponentsInChildren<UITexture>(true))
		{
			if (widget.mainTexture != null)
			{
				widgets.Add(widget);
				textures.Add(widget.mainTexture);
				widget.mainTexture = null;
				Resources.UnloadAsset(textures[textures.Count - 1]);
			}
		}
	}

	public void ReloadTexture()
	{
		for (int i = 0; i < widgets.Count; i++)
		{
			if (widgets[i] != null)
			{
				widgets[i].mainTexture = textures[i];
			}
		}
		widgets.Clear();
		textures.Clear();
	}
}

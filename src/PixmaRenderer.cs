using UnityEngine;

/// <summary>
/// Plays frame animations of a sprite sheet on this object's renderer: row r of the sheet is the
/// clip named r ("0", "1", ...), frameCount frames across; speed is seconds per frame. Callers set
/// name, loop and the other fields and then call Refresh (or Reload, which also restarts the clip).
/// </summary>
public class PixmaRenderer : MonoBehaviour
{
	public new string name = "0";
	public int clipCount = 1;
	public int frameCount = 1;
	public float speed = 0.1f;
	public bool loop = true;
	public bool needUpdate = true;
	public bool ignoretimescale;
	public int SortingOrder;

	private int clip;
	private int frame;
	private float nextFrameTime;

	void Start()
	{
		Reload();
	}

	void Update()
	{
		if (!needUpdate || isCrtAnimCompleted() || Now() < nextFrameTime)
		{
			return;
		}
		nextFrameTime = Now() + speed;
		frame = loop ? (frame + 1) % frameCount : frame + 1;
		ShowFrame();
	}

	/// <summary>
	/// True once a clip that does not loop shows its last frame.
	/// </summary>
	public bool isCrtAnimCompleted()
	{
		return !loop && frame >= frameCount - 1;
	}

	public void Reload()
	{
		clip = int.Parse(name);
		frame = 0;
		nextFrameTime = Now() + speed;
		renderer.sortingOrder = SortingOrder;
		renderer.material.SetTextureScale("_MainTex", new Vector2(1f / frameCount, 1f / clipCount));
		ShowFrame();
	}

	/// <summary>
	/// Applies the fields; another clip than the one playing starts from its first frame.
	/// </summary>
	public void Refresh()
	{
		if (int.Parse(name) != clip)
		{
			Reload();
		}
		renderer.sortingOrder = SortingOrder;
	}

	public void SetColor(Color color)
	{
		renderer.material.color = color;
	}

	private float Now()
	{
		return ignoretimescale ? Time.unscaledTime : Time.time;
	}

	private void ShowFrame()
	{
		renderer.material.SetTextureOffset("_MainTex", new Vector2((float)frame / frameCount, 1f - (float)(clip + 1) / clipCount));
	}
}

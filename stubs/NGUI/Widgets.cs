// Stand-in for NGUI's widgets (library not available): UIRect, UIWidget, UILabel, UISprite, UITexture and
// NGUIText.Alignment. Widgets keep the values set on them so the code can read them back; nothing is drawn.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public class AnchorPoint
	{
		public int absolute;
	}

	public AnchorPoint rightAnchor = new AnchorPoint();
}

public class UIWidget : UIRect
{
	public Color color = Color.white;
	public int depth;
	public int width = 100;
	public int height = 100;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	// Without clipping, an active widget is seen unless it is fully transparent.
	public bool isVisible
	{
		get { return enabled && gameObject.activeInHierarchy && color.a > 0f; }
	}

	public Vector2 localSize
	{
		get { return new Vector2(width, height); }
	}

	// No drawing: nothing is cached that would need rebuilding.
	public void Invalidate(bool includeChildren)
	{
	}
}

public class UILabel : UIWidget
{
	public string text = "";
	public NGUIText.Alignment alignment = NGUIText.Alignment.Automatic;

	// Without a font, each character is taken as 8 units wide and each line as 16 units high.
	public Vector2 printedSize
	{
		get
		{
			string[] lines = (text ?? "").Split('\n');
			int longest = 0;
			foreach (string line in lines)
				longest = Mathf.Max(longest, line.Length);
			return new Vector2(longest * 8f, lines.Length * 16f);
		}
	}
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;

	public void MakePixelPerfect()
	{
		if (mainTexture != null)
		{
			width = mainTexture.width;
			height = mainTexture.height;
		}
	}
}

public static class NGUIText
{
	public enum Alignment
	{
		Automatic,
		Left,
		Center,
		Right,
		Justified,
	}
}

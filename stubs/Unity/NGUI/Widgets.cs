// Stand-in for the NGUI plug-in: widgets (UIRect, UIWidget, UISprite, UITexture, UILabel), atlases, fonts, NGUIText, NGUITools.
using System.Text;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	public Color color = Color.white;
	public int depth;
	public Pivot pivot = Pivot.Center;
	public int width = 100;
	public int height = 100;

	public override float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	public void SetDimensions(int w, int h)
	{
		width = w;
		height = h;
	}

	// Nothing is drawn, so there is no pixel grid to snap to.
	public virtual void MakePixelPerfect()
	{
	}

	public virtual UIAtlas GetAtlas()
	{
		return null;
	}

	// Where the widget's own origin sits inside its rectangle: 0 = left / bottom, 1 = right / top.
	internal Vector2 pivotOffset
	{
		get
		{
			int p = (int)pivot;
			return new Vector2((p % 3) * 0.5f, 1f - (p / 3) * 0.5f);
		}
	}
}

public class UIBasicSprite : UIWidget
{
	float mFillAmount = 1f;

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}

public class UISprite : UIBasicSprite
{
	public UIAtlas atlas;
	public string spriteName;

	public override UIAtlas GetAtlas()
	{
		return atlas;
	}
}

public class UITexture : UIBasicSprite
{
	private Texture mTexture;
	public Material material;
	public Shader shader;
	// When set, the texture is destroyed together with the widget or when it is cleared.
	public bool AutoRelease;

	// The texture set on the widget, else its material's.
	public Texture mainTexture
	{
		get { return mTexture != null ? mTexture : material != null ? material.mainTexture : null; }
		set { mTexture = value; }
	}

	public void ClearTexture()
	{
		if (AutoRelease && mTexture != null)
			Destroy(mTexture);
		mTexture = null;
	}

	void OnDestroy()
	{
		if (AutoRelease && mTexture != null)
			Destroy(mTexture);
	}
}

public class UILabel : UIWidget
{
	public string text = "";
	public int fontSize = 16;
	public UIFont bitmapFont;

	// Without a font renderer every visible character counts as one fontSize square.
	public Vector2 printedSize
	{
		get
		{
			if (string.IsNullOrEmpty(text))
				return Vector2.zero;
			string[] lines = NGUIText.StripSymbols(text).Split('\n');
			int longest = 0;
			foreach (string line in lines)
			{
				if (line.Length > longest)
					longest = line.Length;
			}
			return new Vector2(longest * fontSize, lines.Length * fontSize);
		}
	}

	// True when the text, broken into lines of the label's width, fits in the given height.
	public bool Wrap(string text, out string final, int height)
	{
		final = text ?? "";
		int perLine = Mathf.Max(1, width / Mathf.Max(1, fontSize));
		int lines = 0;
		foreach (string line in NGUIText.StripSymbols(final).Split('\n'))
			lines += Mathf.Max(1, (line.Length + perLine - 1) / perLine);
		return lines * fontSize <= height;
	}
}

public class UIAtlas : MonoBehaviour
{
}

public class UIFont : MonoBehaviour
{
}

public static class NGUIText
{
	// Removes NGUI's inline markup: [rrggbb], [rrggbbaa], [-], [b] [i] [u] [s] [c] [sub] [sup] and their closers, [url=..] [/url].
	public static string StripSymbols(string text)
	{
		if (text == null)
			return null;
		var sb = new StringBuilder(text.Length);
		int i = 0;
		while (i < text.Length)
		{
			if (text[i] == '[')
			{
				int end = text.IndexOf(']', i + 1);
				if (end > i && IsSymbol(text.Substring(i + 1, end - i - 1)))
				{
					i = end + 1;
					continue;
				}
			}
			sb.Append(text[i]);
			i++;
		}
		return sb.ToString();
	}

	static bool IsSymbol(string s)
	{
		if (s == "-" || s.StartsWith("url="))
			return true;
		string tag = s.StartsWith("/") ? s.Substring(1) : s;
		switch (tag)
		{
			case "b":
			case "i":
			case "u":
			case "s":
			case "c":
			case "sub":
			case "sup":
			case "url":
				return true;
		}
		if (s.Length != 6 && s.Length != 8)
			return false;
		foreach (char c in s)
		{
			if (!System.Uri.IsHexDigit(c))
				return false;
		}
		return true;
	}
}

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		go.name = prefab.name;
		if (parent != null)
		{
			Transform t = go.transform;
			t.SetParent(parent.transform, false);
			t.localPosition = Vector3.zero;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	// The children leave the tree at once (so a grid repositioned right after no longer sees them) and are destroyed at the end of the frame.
	public static void DestroyChildren(Transform t)
	{
		while (t.childCount > 0)
		{
			Transform child = t.GetChild(0);
			child.SetParent(null);
			Object.Destroy(child.gameObject);
		}
	}

	// There are no colliders sized from widgets to update.
	public static void UpdateWidgetCollider(GameObject go)
	{
	}
}

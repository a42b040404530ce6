// Stand-in for the NGUI plug-in: layout and scrolling (UIGrid, UIPanel, UIScrollView, UIDragScrollView, SpringPanel, UIAnchor, UIWrapContent).
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	// Cells per row (Horizontal) or per column (Vertical); 0 = no limit.
	public int maxPerLine;
	public bool repositionNow;

	void Start()
	{
		Reposition();
	}

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	public void AddChild(Transform trans)
	{
		if (trans == null)
			return;
		trans.SetParent(transform, false);
		Reposition();
	}

	// Places the active children in child order: rows left to right going down, or columns top to bottom going right.
	public void Reposition()
	{
		int x = 0;
		int y = 0;
		Transform t = transform;
		for (int i = 0; i < t.childCount; i++)
		{
			Transform child = t.GetChild(i);
			if (!child.gameObject.activeSelf)
				continue;
			float z = child.localPosition.z;
			if (arrangement == Arrangement.Horizontal)
				child.localPosition = new Vector3(cellWidth * x, -cellHeight * y, z);
			else
				child.localPosition = new Vector3(cellWidth * y, -cellHeight * x, z);
			x++;
			if (maxPerLine > 0 && x >= maxPerLine)
			{
				x = 0;
				y++;
			}
		}
	}
}

public class UIPanel : UIRect
{
	// Clip rectangle: x, y = centre, z, w = size, in the panel's local space before clipOffset.
	public Vector4 baseClipRegion;
	public Vector2 clipOffset;
	public int sortingOrder;
	public int depth;

	float mAlpha = 1f;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	public float width
	{
		get { return baseClipRegion.z; }
	}

	public float height
	{
		get { return baseClipRegion.w; }
	}
}

// Scrolling moves the scroll view's transform and shifts its panel's clipOffset the opposite way, so the clip stays put on screen.
public class UIScrollView : MonoBehaviour
{
	public enum DragEffect
	{
		None,
		Momentum,
		MomentumAndSpring,
	}

	public DragEffect dragEffect = DragEffect.MomentumAndSpring;

	// Releasing a press springs the content back inside the view (instantly here).
	public void Press(bool pressed)
	{
		if (!pressed && dragEffect == DragEffect.MomentumAndSpring)
			Restrict(false, 0f, 0f);
	}

	public void ResetPosition()
	{
		SetDragAmount(0f, 0f, false);
	}

	// 0, 0 = top-left end of the content in view; 1, 1 = bottom-right end.
	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		Restrict(true, x, y);
	}

	void Restrict(bool toAmount, float ax, float ay)
	{
		UIPanel panel = GetComponent<UIPanel>();
		float xMin, yMin, xMax, yMax;
		if (panel == null || panel.baseClipRegion.z <= 0f || panel.baseClipRegion.w <= 0f || !ContentBounds(out xMin, out yMin, out xMax, out yMax))
			return;
		Vector4 clip = panel.baseClipRegion;
		float hx = clip.z * 0.5f;
		float hy = clip.w * 0.5f;
		// Range of the view centre that keeps the view inside the content; along an axis where the content fits, nothing moves.
		float left = xMin + hx;
		float right = xMax - hx;
		float top = yMax - hy;
		float bottom = yMin + hy;
		float cx = clip.x + panel.clipOffset.x;
		float cy = clip.y + panel.clipOffset.y;
		float nx = cx;
		float ny = cy;
		if (right > left)
			nx = toAmount ? left + (right - left) * ax : Mathf.Clamp(cx, left, right);
		if (top > bottom)
			ny = toAmount ? top + (bottom - top) * ay : Mathf.Clamp(cy, bottom, top);
		float dx = nx - cx;
		float dy = ny - cy;
		Vector3 p = transform.localPosition;
		transform.localPosition = new Vector3(p.x - dx, p.y - dy, p.z);
		panel.clipOffset = new Vector2(panel.clipOffset.x + dx, panel.clipOffset.y + dy);
	}

	// Rectangle around the active widgets below this object, in this object's local space.
	bool ContentBounds(out float xMin, out float yMin, out float xMax, out float yMax)
	{
		xMin = yMin = float.MaxValue;
		xMax = yMax = float.MinValue;
		bool any = false;
		Transform t = transform;
		for (int i = 0; i < t.childCount; i++)
			AddBounds(t.GetChild(i), 0f, 0f, 1f, 1f, ref any, ref xMin, ref yMin, ref xMax, ref yMax);
		return any;
	}

	static void AddBounds(Transform t, float ox, float oy, float sx, float sy, ref bool any, ref float xMin, ref float yMin, ref float xMax, ref float yMax)
	{
		if (!t.gameObject.activeSelf)
			return;
		float px = ox + t.localPosition.x * sx;
		float py = oy + t.localPosition.y * sy;
		sx *= t.localScale.x;
		sy *= t.localScale.y;
		foreach (UIWidget w in t.gameObject.GetComponents<UIWidget>())
		{
			Vector2 pv = w.pivotOffset;
			float x0 = px - pv.x * w.width * sx;
			float y0 = py - pv.y * w.height * sy;
			xMin = Mathf.Min(xMin, x0);
			yMin = Mathf.Min(yMin, y0);
			xMax = Mathf.Max(xMax, x0 + w.width * sx);
			yMax = Mathf.Max(yMax, y0 + w.height * sy);
			any = true;
		}
		for (int i = 0; i < t.childCount; i++)
			AddBounds(t.GetChild(i), px, py, sx, sy, ref any, ref xMin, ref yMin, ref xMax, ref yMax);
	}
}

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;

	public void OnPress(bool pressed)
	{
		if (scrollView == null)
			scrollView = gameObject.GetComponentInParent<UIScrollView>();
		if (scrollView != null && enabled)
			scrollView.Press(pressed);
	}
}

public class SpringPanel : MonoBehaviour
{
}

public class UIAnchor : MonoBehaviour
{
}

// Recycles its children as rows of a long vertical list: row r (0, 1, 2 ... downward) sits at y = -r * itemSize
// and has realIndex -r; the rows shown follow the scroll offset of the panel above.
public class UIWrapContent : MonoBehaviour
{
	public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

	public int itemSize = 100;
	// Hides rows that fall outside minIndex..maxIndex.
	public bool cullContent = true;
	// Allowed realIndex range; equal values = no limit.
	public int minIndex;
	public int maxIndex;
	public OnInitializeItem onInitializeItem;
	// When set, the next WrapContent calls onInitializeItem for every row, not only for rows that moved.
	public bool NeedUpdate;

	int mShowCount = -1;
	int mFirst = -1;
	readonly Dictionary<Transform, int> mRealIndex = new Dictionary<Transform, int>();

	void Update()
	{
		if (FirstRow() != mFirst)
			WrapContent();
	}

	// Only the first num children take part (and are active); the rest are hidden.
	public void ShowItemWithNum(int num)
	{
		mShowCount = num;
		Transform t = transform;
		for (int i = 0; i < t.childCount; i++)
			t.GetChild(i).gameObject.SetActive(i < num);
	}

	public void WrapContent()
	{
		Transform t = transform;
		int count = mShowCount < 0 ? t.childCount : Mathf.Min(mShowCount, t.childCount);
		mFirst = FirstRow();
		int first = mFirst;
		if (minIndex < maxIndex)
			first = Mathf.Max(0, Mathf.Min(first, -minIndex - (count - 1)));
		for (int i = 0; i < count; i++)
		{
			Transform child = t.GetChild(i);
			int realIndex = -(first + i);
			bool inRange = minIndex >= maxIndex || (realIndex >= minIndex && realIndex <= maxIndex);
			if (cullContent)
				child.gameObject.SetActive(inRange);
			if (!inRange)
				continue;
			child.localPosition = new Vector3(0f, realIndex * itemSize, child.localPosition.z);
			int old;
			if (NeedUpdate || !mRealIndex.TryGetValue(child, out old) || old != realIndex)
			{
				mRealIndex[child] = realIndex;
				if (onInitializeItem != null)
					onInitializeItem(child.gameObject, i, realIndex);
			}
		}
		NeedUpdate = false;
	}

	// The rows after the removed one move up; every row is filled again (the time of the move is not animated).
	public void RemoveItem(Transform item, float time)
	{
		NeedUpdate = true;
		WrapContent();
	}

	// Back to the first row; with resetPosition the scroll view above also goes back to its start.
	public void reset(bool resetPosition)
	{
		if (resetPosition)
		{
			UIScrollView sv = gameObject.GetComponentInParent<UIScrollView>();
			if (sv != null)
				sv.ResetPosition();
		}
		mRealIndex.Clear();
		NeedUpdate = true;
		WrapContent();
	}

	int FirstRow()
	{
		UIPanel panel = gameObject.GetComponentInParent<UIPanel>();
		if (panel == null || itemSize <= 0)
			return 0;
		return Mathf.Max(0, Mathf.FloorToInt(-panel.clipOffset.y / itemSize));
	}
}

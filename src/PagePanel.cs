/*
 * Pages a content transform inside a fixed view, moving it by one whole view width per page, or
 * one height when isHorizontal is false. It keeps a clamped page index and lights the matching
 * indicator sprite. SetToPage jumps instantly, while MoveNext, MovePre and four message handlers
 * glide with a TweenPosition that raises onMoveEnd when it finishes. The handlers are registered
 * with MsgDispatch in Awake and removed in OnDestroy. When ObjParam is set, a message whose
 * parameter differs from it is ignored, so several panels can share the same ids.
 */
using UnityEngine;
using System.Collections.Generic;
using AFEngine;

public class PagePanel : MonoBehaviour
{
	public UIPanel m_panel;
	public Transform m_content;
	public UIGrid m_grid;
	public List<UISprite> m_points = new List<UISprite>();
	/// <summary>
	/// Assigned as each tween's onFinished list, so these run when a page animation ends.
	/// </summary>
	public List<EventDelegate> onMoveEnd;
	public bool isHorizontal = true;

	/// <summary>
	/// View size, read once in Awake from the panel; each page step moves the content by exactly
	/// this much.
	/// </summary>
	float m_viewWidth;
	float m_viewHeight;
	int m_currentIndex;
	int m_pageCount;

	public int CurrentIndex {
		get {
			return m_currentIndex;
		}
		// Clamps into 0..m_pageCount-1, so with 3 pages, 5 becomes 2 and -1 becomes 0;
		// SetPageCount must run first so the upper bound is set.
		protected set {
			m_currentIndex = Mathf.Clamp (value, 0, m_pageCount - 1);
		}
	}

	public int PageCount {
		get {
			return m_pageCount;
		}
	}

	private void Awake ()
	{
		if (m_panel == null) {
			m_panel = GetComponent<UIPanel>();
		}

		// If no panel is found, the size stays 0 and every page sits at the same spot.
		if (m_panel != null) {
			m_viewWidth = m_panel.width;
			m_viewHeight = m_panel.height;
		}
        MsgDispatch.AddListener(33042, PageRightMove);
        MsgDispatch.AddListener(33041, PageLefttMove);
		MsgDispatch.AddListener(33043, PageMoveUp);
		MsgDispatch.AddListener(33044, PageMoveDown);
	}

	private void OnDestroy ()
	{
        MsgDispatch.RemoveListener(33042, PageRightMove);
        MsgDispatch.RemoveListener(33041, PageLefttMove);
		MsgDispatch.RemoveListener(33043, PageMoveUp);
		MsgDispatch.RemoveListener(33044, PageMoveDown);
	}

	public object ObjParam;
    public void SetOnlyParam(object param)
    {
        ObjParam = param;
    }
	
	/// <summary>
	/// Extra indicator points are hidden only when there are more points than pages; for example, 5
	/// points and 3 pages leave points 0 to 2 visible. The grid then repositions to close the gaps.
	/// </summary>
	public void SetPageCount (int count)
	{
		m_pageCount = count;
		if (m_points.Count > count) {
			for (int i = 0; i < m_points.Count; i++) {
				if (i < count) {
					if (!m_points [i].gameObject.activeSelf) {
						m_points [i].gameObject.SetActive (true);
					}
				} else {
					if (m_points [i].gameObject.activeSelf) {
						m_points [i].gameObject.SetActive (false);
					}
				}
			}
		}
		if (m_grid) {
			m_grid.Reposition ();
		}
	}

	public void ResetToFirst ()
	{
		SetToPage (0);
	}

	public void SetToPage (int index)
	{
		CurrentIndex = index;
		if (isHorizontal) {
			// Horizontal pages move the content left, so with a width of 800, page 2 puts x at
			// -1600. Vertical pages move it up by index times height.
			m_content.localPosition = new Vector3 (-CurrentIndex * m_viewWidth, m_content.localPosition.y);
		} else {
			m_content.localPosition = new Vector3 (m_content.localPosition.x, CurrentIndex * m_viewHeight);
		}
		SetPoint ();
	}

	void SetPoint ()
	{
		for (int i = 0; i < m_points.Count; i++) {
			if (i == CurrentIndex) {
				m_points [i].spriteName = "page_1";
			} else {
				m_points [i].spriteName = "page_2";
			}
		}
	}

	public void MoveNext ()
	{
		if (m_content != null) {
			// The index changes before the target is computed. On the last page the clamp keeps
			// the index, the target equals the start, and neither an animation nor an indicator
			// update happens.
			Vector3 from = new Vector3 (m_content.localPosition.x, m_content.localPosition.y);
			Vector3 to = Vector3.zero;
			CurrentIndex++;
			if (isHorizontal) {
				to = new Vector3 (-CurrentIndex * m_viewWidth, m_content.localPosition.y);
			} else {
				to = new Vector3 (m_content.localPosition.x, CurrentIndex * m_viewHeight);
			}
			if (!from.Equals (to)) {
				PlayAnim (m_content.gameObject, from, to, 0.3f);
				SetPoint ();
			}
		}
	}

	public void MovePre ()
	{
		if (m_content != null) {
			Vector3 from = new Vector3 (m_content.localPosition.x, m_content.localPosition.y);
			Vector3 to = Vector3.zero;
			CurrentIndex--;
			if (isHorizontal) {
				to = new Vector3 (-CurrentIndex * m_viewWidth, m_content.localPosition.y);
			} else {
				to = new Vector3 (m_content.localPosition.x, CurrentIndex * m_viewHeight);
			}
			if (!from.Equals (to)) {
				PlayAnim (m_content.gameObject, from, to, 0.3f);
				SetPoint ();
			}
		}
	}

	void PageRightMove (object param)
	{
        if (!isHorizontal)
            return;
        // A null ObjParam accepts every sender.
        if (ObjParam != null && !ObjParam.Equals(param))
            return;
		// Unlike MoveNext, these handlers start a tween even when the clamp leaves the index
		// unchanged.
		if (m_content != null && CurrentIndex < m_pageCount) {
			CurrentIndex--;
			Vector3 from = new Vector3 (m_content.localPosition.x, m_content.localPosition.y);
			Vector3 to = new Vector3 (-CurrentIndex * m_viewWidth, m_content.localPosition.y);
			PlayAnim (m_content.gameObject, from, to, 0.3f);
			SetPoint ();
		}
	}
	
	void PageLefttMove (object param)
	{
        if (!isHorizontal)
            return;
        if (ObjParam != null && !ObjParam.Equals(param))
            return;
		if (m_content != null && CurrentIndex < m_pageCount) {
			CurrentIndex++;
			Vector3 from = new Vector3 (m_content.localPosition.x, m_content.localPosition.y);
			Vector3 to = new Vector3 (-CurrentIndex * m_viewWidth, m_content.localPosition.y);
			PlayAnim (m_content.gameObject, from, to, 0.3f);
			SetPoint ();
		}
	}

	void PageMoveUp (object param)
	{
		if (isHorizontal)
			return;
        if (ObjParam != null && !ObjParam.Equals(param))
            return;
		if (m_content != null && CurrentIndex < m_pageCount) {
			CurrentIndex++;
			Vector3 from = new Vector3 (m_content.localPosition.x, m_content.localPosition.y);
			Vector3 to = new Vector3 (m_content.localPosition.x, CurrentIndex * m_viewHeight);
			PlayAnim (m_content.gameObject, from, to, 0.3f);
			SetPoint ();
		}
	}
	
	void PageMoveDown (object param)
	{
		if (isHorizontal)
			return;
        if (ObjParam != null && !ObjParam.Equals(param))
            return;
		if (m_content != null && CurrentIndex < m_pageCount) {
			CurrentIndex--;
			Vector3 from = new Vector3 (m_content.localPosition.x, m_content.localPosition.y);
			Vector3 to = new Vector3 (m_content.localPosition.x, CurrentIndex * m_viewHeight);
			PlayAnim (m_content.gameObject, from, to, 0.3f);
			SetPoint ();
		}
	}

	/// <summary>
	/// Any running position tween is stopped first so a new page move does not fight an unfinished
	/// one. TweenPosition.Begin then runs from the current position, and onFinished is set to the
	/// onMoveEnd list.
	/// </summary>
	void PlayAnim (GameObject obj, Vector3 from, Vector3 to, float time, float delay = 0.0f, UITweener.Style style = UITweener.Style.Once)
	{
		try {
			StopAnim (obj);
			TweenPosition tp = TweenPosition.Begin (obj, time, to);
			tp.from = from;
			tp.to = to;
			tp.delay = delay;
			tp.style = style;
			tp.onFinished = onMoveEnd;
		} catch {
        }
    }

    /// <summary>
    /// The try covers objects that have no TweenPosition yet, where GetComponent yields nothing to
    /// disable.
    /// </summary>
    void StopAnim(GameObject obj)
    {
        try
        {
            TweenPosition tp = obj.GetComponent<TweenPosition>();
            tp.enabled = false;
        }
        catch
        {
		}
	}
}

/*
 * Lays out a nine-part frame, made of a background, four corners and four edges, plus an optional
 * title and close button, from width and height. Each piece's localScale is treated as its size,
 * and positions are measured from a top-left origin, with y going negative downward. Corner scales
 * are read as they are, and each edge is sized to fill the gap between its corners with some
 * overlap. Start does this layout only when isLarge is set and keeps the edges' existing
 * thickness. Init first sets the pivots, fixes the edge thickness at 5, and skips the title, the
 * close button and the final shift.
 */
using UnityEngine;

public class bg : MonoBehaviour
{
    /// <summary>
    /// Copied into bgSprite's localScale, which the rest of the layout reads back as the frame's
    /// size.
    /// </summary>
    public float width;
    public float height;
    public UISprite bgSprite;
    public UISprite BSprite;
    public UISprite LBSprite;
    public UISprite LSprite;
    public UISprite LTSprite;
    public UISprite RBSprite;
    public UISprite RSprite;
    public UISprite RTSprite;
    public UISprite TSprite;
    public UISprite title;
    public UISprite Close;
    public bool isLarge = true;
    void Start()
    {
        if (isLarge)
        {
            // 背景
            bgSprite.transform.localScale = new Vector3(width, height, 1);
            bgSprite.transform.localPosition = Vector3.zero;
            // 左上角
            LTSprite.transform.localPosition = Vector3.zero;
            // 左边框
            LSprite.transform.localPosition = new Vector3(0, -(LTSprite.transform.localScale.y - 10), 0);
            // Length is the background height minus both corner heights, plus 20 to cover a
            // 10-unit overlap at each end. For example, height 300 with 40-unit corners gives 240.
            LSprite.transform.localScale = new Vector3(LSprite.transform.localScale.x, bgSprite.transform.localScale.y - LTSprite.transform.localScale.y - LBSprite.transform.localScale.y + 20);
            // 左下角
            LBSprite.transform.localPosition = new Vector3(0, -bgSprite.transform.localScale.y, 1);
            // 下边框
            BSprite.transform.localPosition = new Vector3(LBSprite.transform.localScale.x - 10, -bgSprite.transform.localScale.y, 0);
            // Same rule along x: width 400 with 40-unit corners gives a bottom edge of 340.
            BSprite.transform.localScale = new Vector3(bgSprite.transform.localScale.x - LBSprite.transform.localScale.x - RBSprite.transform.localScale.x + 20, BSprite.transform.localScale.y, 1);
            // 右下角
            RBSprite.transform.localPosition = new Vector3(bgSprite.transform.localScale.x, -bgSprite.transform.localScale.y, 0);
            // 右边框
            RSprite.transform.localPosition = new Vector3(bgSprite.transform.localScale.x, -bgSprite.transform.localScale.y + RBSprite.transform.localScale.y - 10, 0);
            // Copies the left edge's length, so both side edges match.
            RSprite.transform.localScale = new Vector3(RSprite.transform.localScale.x, LSprite.transform.localScale.y, LSprite.transform.localScale.z);
            // 右上角
            RTSprite.transform.localPosition = new Vector3(bgSprite.transform.localScale.x, 0, 0);
            // 上边框
            TSprite.transform.localPosition = new Vector3(RTSprite.transform.localPosition.x - RTSprite.transform.localScale.x + 15, 0, 0);
            TSprite.transform.localScale = new Vector3(bgSprite.transform.localScale.x - RTSprite.transform.localScale.x - LTSprite.transform.localScale.x + 30, TSprite.transform.localScale.y, 1);
            if (Close != null)
            {
                // The close button sits 4 units in from the right edge and 6 units down.
                Close.transform.localPosition = new Vector3(bgSprite.transform.localScale.x - 4, -6, 0);
            }
            if (title != null)
            {
                title.transform.localPosition = new Vector3(bgSprite.transform.localScale.x / 2, -10, 0);
            }
            // 整体偏移一点
            bgSprite.transform.localScale = new Vector3(bgSprite.transform.localScale.x, bgSprite.transform.localScale.y - 10, 1);
            bgSprite.transform.localPosition = new Vector3(0, -10);
        }
    }

    public void Init()
    {
        // 中心调整
        bgSprite.pivot = UIWidget.Pivot.TopLeft;
        BSprite.pivot = UIWidget.Pivot.BottomLeft;
        LBSprite.pivot = UIWidget.Pivot.BottomLeft;
        LSprite.pivot = UIWidget.Pivot.TopRight;
        LTSprite.pivot = UIWidget.Pivot.TopLeft;
        RBSprite.pivot = UIWidget.Pivot.BottomRight;
        RSprite.pivot = UIWidget.Pivot.BottomLeft;
        RTSprite.pivot = UIWidget.Pivot.TopRight;
        TSprite.pivot = UIWidget.Pivot.TopRight;

        // 背景
        bgSprite.transform.localScale = new Vector3(width, height, 1);
        bgSprite.transform.localPosition = Vector3.zero;
        // 左上角
        LTSprite.transform.localPosition = Vector3.zero;
        // 左边框
        LSprite.transform.localPosition = new Vector3(0, -(LTSprite.transform.localScale.y - 10), 0);
        // Here y carries the edge length and x the thickness, as in Start.
        LSprite.transform.localScale = new Vector3(5, bgSprite.transform.localScale.y - LTSprite.transform.localScale.y - LBSprite.transform.localScale.y + 20, 1);
        // 左下角
        LBSprite.transform.localPosition = new Vector3(0, -bgSprite.transform.localScale.y, 1);
        // 下边框
        BSprite.transform.localPosition = new Vector3(LBSprite.transform.localScale.x - 10, -bgSprite.transform.localScale.y, 0);
        // The bottom edge's thickness is fixed at 5 here, whereas Start keeps the edge's existing
        // thickness.
        BSprite.transform.localScale = new Vector3(bgSprite.transform.localScale.x - LBSprite.transform.localScale.x - RBSprite.transform.localScale.x + 20, 5, 1);
        // 右下角
        RBSprite.transform.localPosition = new Vector3(bgSprite.transform.localScale.x, -bgSprite.transform.localScale.y, 0);
        // 右边框
        RSprite.transform.localPosition = new Vector3(bgSprite.transform.localScale.x, -bgSprite.transform.localScale.y + RBSprite.transform.localScale.y - 10, 0);
        // Reuses the left edge's whole scale, including its thickness of 5.
        RSprite.transform.localScale = LSprite.transform.localScale;
        // 右上角
        RTSprite.transform.localPosition = new Vector3(bgSprite.transform.localScale.x, 0, 0);
        // 上边框
        TSprite.transform.localPosition = new Vector3(RTSprite.transform.localPosition.x - RTSprite.transform.localScale.x + 15, 0, 0);
        TSprite.transform.localScale = new Vector3(bgSprite.transform.localScale.x - RTSprite.transform.localScale.x - LTSprite.transform.localScale.x + 30, 5, 1);
    }

    void Update()
    {

    }
}

/*
 * Moves this object horizontally to just past a UILabel's printed text, plus offset.x, one frame
 * after Start so the label's printedSize is current. GetX starts from the label's x, or 0 when
 * isChild is set, and adds the text width according to the label's pivot.
 */
using System.Collections;
using UnityEngine;

public class AFAttachUILabel : MonoBehaviour
{
	public UILabel labelTarget;

	public Vector3 offset;

	public bool isChild;

	private void Start()
	{
		base.StartCoroutine(this.DelayToAttach());
	}

	private IEnumerator DelayToAttach()
	{
		// Waits one frame before reading the label's size.
		yield return 1;
		Vector3 myPos = base.transform.localPosition;
		myPos.x = this.GetX() + this.offset.x;
		base.transform.localPosition = myPos;
		yield break;
	}

	private float GetX()
	{
		float num = this.labelTarget.transform.localPosition.x;
		float x = this.labelTarget.printedSize.x;
		if (this.isChild)
		{
			num = 0f;
		}
		// Example with a printed width of 120: a centred pivot adds 60 and a left pivot adds 120;
		// right-side pivots add nothing, so the label's x is used as its right edge.
		switch (this.labelTarget.pivot)
		{
		case UIWidget.Pivot.Top:
		case UIWidget.Pivot.Center:
		case UIWidget.Pivot.Bottom:
			num += x / 2f;
			break;
		case UIWidget.Pivot.TopLeft:
		case UIWidget.Pivot.Left:
		case UIWidget.Pivot.BottomLeft:
			num += x;
			break;
		}
		return num;
	}
}

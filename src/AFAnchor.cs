/*
 * Pins a GameObject to one of nine screen positions derived from the local position of
 * Global.mRTAnchor, which this code treats as the top-right offset. Placement runs on Start, on
 * SetSide, and whenever message 32794 is dispatched. InitPosition mirrors or zeroes that offset's
 * axes for the chosen side. CalculatePos then subtracts every ancestor's local position so the
 * value can be written as this object's localPosition.
 */
using System;
using System.Collections.Generic;
using AFEngine;
using UnityEngine;

public class AFAnchor : MonoBehaviour
{
	public AFAnchor.Side side;

	public AFAnchor()
	{
		this.side = AFAnchor.Side.Center;
	}

	public void SetSide(AFAnchor.Side side)
	{
		this.side = side;
		this.InitPosition(null);
	}

	private void Awake()
	{
		// Registration here and removal in OnDestroy each build a new delegate from InitPosition;
		// delegates with the same target and method compare equal, so the removal matches.
		MsgDispatch.AddListener(32794, new Action<object>(this.InitPosition));
	}

	private void OnDestroy()
	{
		MsgDispatch.RemoveListener(32794, new Action<object>(this.InitPosition));
	}

	private void Start()
	{
		this.InitPosition(null);
	}

	public void InitPosition(object param = null)
	{
		Vector3 localPosition = Vector3.zero;
		// Example with the anchor at (400, 240, 0): BottomLeft gives (-400, -240), Left (-400, 0),
		// Top (0, 240), Center (0, 0). TopRight has no case and keeps (400, 240).
		localPosition = Global.mRTAnchor.transform.localPosition;
		switch (this.side)
		{
		case AFAnchor.Side.BottomLeft:
			localPosition.x = -localPosition.x;
			localPosition.y = -localPosition.y;
			break;
		case AFAnchor.Side.Left:
			localPosition.x = -localPosition.x;
			localPosition.y = 0f;
			break;
		case AFAnchor.Side.TopLeft:
			localPosition.x = -localPosition.x;
			break;
		case AFAnchor.Side.Top:
			localPosition.x = 0f;
			break;
		case AFAnchor.Side.Right:
			localPosition.y = 0f;
			break;
		case AFAnchor.Side.BottomRight:
			localPosition.y = -localPosition.y;
			break;
		case AFAnchor.Side.Bottom:
			localPosition.x = 0f;
			localPosition.y = -localPosition.y;
			break;
		case AFAnchor.Side.Center:
			localPosition.x = 0f;
			localPosition.y = 0f;
			break;
		}
		base.gameObject.transform.localPosition = this.CalculatePos(localPosition);
	}

	/// <summary>
	/// Sums raw localPosition values up the chain without applying parent scale or rotation.
	/// Example: target (400, 240) under parents at (10, 0) and (0, 20) yields (390, 220).
	/// </summary>
	private Vector3 CalculatePos(Vector3 pos)
	{
		List<Transform> allParents = this.GetAllParents();
		float num = pos.x;
		float num2 = pos.y;
		float num3 = pos.z;
		for (int i = 0; i < allParents.Count; i++)
		{
			Transform transform = allParents[i];
			Vector3 localPosition = transform.localPosition;
			num -= localPosition.x;
			num2 -= localPosition.y;
			num3 -= localPosition.z;
		}
		return new Vector3(num, num2, num3);
	}

	private List<Transform> GetAllParents()
	{
		List<Transform> list = new List<Transform>();
		this.TryAddParent(base.transform, ref list);
		return list;
	}

	/// <summary>
	/// Recursive walk from the immediate parent up to the root, appending the nearest first; order
	/// does not matter because CalculatePos only subtracts a sum.
	/// </summary>
	private void TryAddParent(Transform self, ref List<Transform> transformList)
	{
		Transform parent = self.parent;
		if (parent == null)
		{
			return;
		}
		transformList.Add(parent);
		this.TryAddParent(parent, ref transformList);
	}

	public enum Side
	{
		BottomLeft,
		Left,
		TopLeft,
		Top,
		TopRight,
		Right,
		BottomRight,
		Bottom,
		Center
	}
}

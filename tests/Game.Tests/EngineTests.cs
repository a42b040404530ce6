/*
 * Checks that FrameLoop drives the engine's behaviours in order. AddComponent runs Awake and
 * OnEnable at once, Step runs Start and Update, a coroutine that waits a frame resumes on the next
 * Step, and Run advances time for delayed work. All state is global, so the test begins with
 * FrameLoop.Reset.
 */
using AFEngine;
using UnityEngine;
using Xunit;

public class EngineTests
{
	[Fact]
	public void TheGamesBehavioursGetAwakeOnEnableStartUpdateTheirCoroutineAndInvokeInTheFrameLoop()
	{
		FrameLoop.Reset();
		Global.mRTAnchor = new GameObject("RTAnchor").AddComponent<UIAnchor>();
		Global.mRTAnchor.transform.localPosition = new Vector3(400, 300, 0);
		GameObject parent = new GameObject("Parent");
		parent.transform.localPosition = new Vector3(10, 20, 0);
		GameObject anchorGo = new GameObject("Anchor");
		anchorGo.transform.SetParent(parent.transform);
		AFAnchor anchor = anchorGo.AddComponent<AFAnchor>(); // Awake: listens for 32794
		anchor.side = AFAnchor.Side.BottomLeft;
		GameObject debug = new GameObject("Debug");
		debug.AddComponent<AFDebug>(); // OnEnable: hides its object
		Assert.False(debug.activeSelf);
		AFLoading loading = new GameObject("Loading").AddComponent<AFLoading>();
		UILabel label = new GameObject("Name").AddComponent<UILabel>();
		label.text = "Gold";
		label.fontSize = 20;
		label.pivot = UIWidget.Pivot.Left;
		label.transform.localPosition = new Vector3(30, 0, 0);
		AFAttachUILabel attach = new GameObject("Icon").AddComponent<AFAttachUILabel>();
		attach.labelTarget = label;
		attach.offset = new Vector3(5, 0, 0);
		Delay delay = new GameObject("Delay").AddComponent<Delay>();
		delay.delayTime = 0.5f;

		FrameLoop.Step();
		// The anchor is placed at the negated sum of RTAnchor's position and its parent's offset:
		// -(400 + 10) = -410 and -(300 + 20) = -320.
		Assert.Equal(new Vector3(-410, -320, 0), anchor.transform.localPosition);
		Assert.Equal("yuanl", loading.GetComponent<UISprite>().spriteName);
		// The loading sprite turns 8 degrees backward on each step, from 360 to 352 here and to
		// 344 after the next step.
		Assert.Equal(352f, loading.transform.localEulerAngles.z, 2);
		Assert.Equal(0f, attach.transform.localPosition.x);
		Assert.False(delay.gameObject.activeSelf);

		FrameLoop.Step(); // the coroutine waited a frame
		Assert.Equal(344f, loading.transform.localEulerAngles.z, 2);
		// The icon is placed after the left-pivoted label: label x 30, plus 4 characters of "Gold"
		// at size 20, plus the offset 5, giving 115.
		Assert.Equal(30f + 4 * 20 + 5, attach.transform.localPosition.x);
		FrameLoop.Run(0.5f, false);
		Assert.True(delay.gameObject.activeSelf);

		Global.mRTAnchor.transform.localPosition = new Vector3(500, 300, 0);
		// Message 32794 makes the anchor re-read RTAnchor, so the new x of 500 gives -510.
		MsgDispatch.SendMsg(32794, null, true);
		Assert.Equal(new Vector3(-510, -320, 0), anchor.transform.localPosition);
	}
}

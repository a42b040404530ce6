/*
 * Shows an NPC activity panel from the same tagged message format that PhantomPanel reads. Init
 * consumes the blocks in order with getBeginText, sets the title and text labels, sizes a collider
 * to the second content label, and sets up one optional button. Clicking that button sends its
 * reply to the NPC. Update turns scrolling on once the second content label grows taller than 120.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TimedActivityPanel : CustomBehavior
{
	public UILabel title;

	public UILabel content;

	public UILabel title2;

	public UILabel content2;

	public UILabel content3;

	public UILabel buttonLable;

	public GameObject button;

	public GameObject icon1;

	public GameObject icon2;

	public UIScrollView scroll;

	public BoxCollider co2;

	private int mNpcId;

	private string mButtonTalkContent = string.Empty;

	private void Start()
	{
	}

	private void Update()
	{
		// Scrolling is only switched on here and never switched back off.
		if (this.content2.height > 120)
		{
			this.scroll.enabled = true;
		}
	}

	public override void Init(object param)
	{
		this.icon1.SetActive(false);
		this.icon2.SetActive(false);
		Dictionary<object, object> dictionary = (Dictionary<object, object>)param;
		this.mNpcId = (int)((uint)dictionary["srcid"]);
		string text = (string)dictionary["msg"];
		this.title.text = this.getBeginText(ref text, "[/panel]").Split(new char[]
		{
			'_'
		})[0];
		this.content.text = this.getBeginText(ref text, "[/text]");
		// icon1 shows alongside the content, and icon2 also shows once the label is at least 56
		// high.
		if (this.content != null)
		{
			this.icon1.SetActive(true);
			if (this.content.height >= 56)
			{
				this.icon2.SetActive(true);
			}
		}
		// Read only to move text past the item block.
		string text2 = this.getBeginText(ref text, "[/item]");
		this.content3.text = this.getBeginText(ref text, "[/text]");
		// The block is "title_body", and the body part is optional.
		string[] array = this.getBeginText(ref text, "[/text]").Split(new char[]
		{
			'_'
		});
		this.title2.text = array[0];
		if (array.Length >= 2)
		{
			this.content2.text = array[1];
		}
		// The collider sits at x 265, centered half the label height downward, so it covers the
		// label. For example, a 200-high label gives a center y of -100 and a size of label width
		// by 200.
		this.co2.center = new Vector3(265f, (float)(-this.content2.height / 2), 0f);
		this.co2.size = new Vector3((float)this.content2.width, (float)this.content2.height, 0f);
		this.getButtonList(text);
	}

	private string getBeginText(ref string msg, string target)
	{
		int num = msg.IndexOf(target);
		string text = msg.Substring(0, num + target.Length);
		text = text.Substring(target.Length - 1);
		text = text.Substring(0, text.Length - target.Length);
		msg = msg.Substring(num + target.Length);
		return text;
	}

	private void getButtonList(string msg)
	{
		string[] array = this.getBeginText(ref msg, "[/button]").Split(new char[]
		{
			'_'
		});
		// An empty first piece hides the button. The reply piece is optional; without it,
		// mButtonTalkContent keeps its previous value, which starts empty.
		if (array[0] != string.Empty)
		{
			this.button.SetActive(true);
			this.buttonLable.text = array[0];
			if (array.Length >= 2)
			{
				this.mButtonTalkContent = array[1];
			}
		}
		else
		{
			this.button.SetActive(false);
		}
	}

	public void OnEnterButtonClick()
	{
		Global.OpenCloseSound();
		Global.mInterClient.NpcTalk(this.mNpcId, this.mButtonTalkContent);
	}
}

/*
 * Shows an NPC reward dialog built from a tagged message string. Init slices the message one block
 * at a time with getBeginText, in a fixed order: panel title, text, item, text, prices, buttons.
 * It fills the labels, the two RewardItem slots and three stored button replies. Update rewrites
 * the consume and reward labels every frame from the slots' names and the parsed counts. Each
 * button handler sends its matching reply to the NPC, and the two paid handlers first check the
 * character's currency against the parsed prices.
 */
using AFEngine;
using System;
using System.Collections.Generic;
using UnityEngine;

public class PhantomPanel : CustomBehavior
{
	public UILabel title;

	public UILabel content;

	public UILabel content2;

	public UILabel content3;

	public GameObject consume;

	public UILabel cNum;

	public GameObject reward;

	public UILabel rNum;

	public UILabel buttonLable1;

	public UILabel buttonLable2;

	public UILabel buttonLable3;

	private int mNpcId;

	private string mButtonTalkContent = string.Empty;

	private string mButtonTalkContent2 = string.Empty;

	private string mButtonTalkContent3 = string.Empty;

	private int yuanbao1;

	private int yuanbao2;

	private int cN;

	private int rN;

	private void Start()
	{
	}

	private void Update()
	{
		// Rebuilt every frame, so the label follows the RewardItem name even if that name is set
		// after Init. The bracketed code is an NGUI color tag placed before the count.
		this.cNum.text = this.consume.GetComponent<RewardItem>().mName + "[D59F59FF] x" + this.cN;
		this.rNum.text = this.reward.GetComponent<RewardItem>().mName + "[00FF00FF] x" + this.rN;
	}

	public override void Init(object param)
	{
		Dictionary<object, object> dictionary = (Dictionary<object, object>)param;
		// The source id arrives boxed as uint, so it must be unboxed as uint before narrowing to
		// int. Unboxing it straight to int would throw.
		this.mNpcId = (int)((uint)dictionary["srcid"]);
		string text = (string)dictionary["msg"];
		this.title.text = this.getBeginText(ref text, "[/panel]").Split(new char[]
		{
			'_'
		})[0];
		this.content.text = this.getBeginText(ref text, "[/text]");
		string msgStr = this.getBeginText(ref text, "[/item]");
		this.GetReward(msgStr);
		// Reading this block moves text past it so the price block comes next. content3 is set
		// again below with the second price.
		this.content3.text = this.getBeginText(ref text, "[/text]");
		// The price block is two whole numbers joined by '_'. For example, "20_50" gives yuanbao1
		// = 20 and yuanbao2 = 50; int.Parse throws on anything else.
		string[] array = this.getBeginText(ref text, "[/text]").Split(new char[]
		{
			'_'
		});
		this.content2.text = "花费" + array[0] + "元宝";
		this.content3.text = "花费" + array[1] + "元宝";
		this.yuanbao1 = int.Parse(array[0]);
		this.yuanbao2 = int.Parse(array[1]);
		// Whatever remains after the price block must hold the button block.
		this.getButtonList(text);
	}

	private void GetReward(string msgStr)
	{
		// The item block is "consumeId_consumeCount_rewardId_rewardCount". For example,
		// "1001_2_1002_5" shows the consume item with x2 and the reward item with x5; fewer than
		// four pieces throw.
		string[] array = msgStr.Split(new char[]
		{
			'_'
		});
		this.consume.GetComponent<RewardItem>().AutoSetData(int.Parse(array[0]), string.Empty, false);
		this.reward.GetComponent<RewardItem>().AutoSetData(int.Parse(array[2]), string.Empty, false);
		this.cN = int.Parse(array[1]);
		this.rN = int.Parse(array[3]);
	}

	private string getBeginText(ref string msg, string target)
	{
		// Returns the text between an opening tag and target, and cuts msg to what follows. It
		// assumes the opening tag is one character shorter than target, as "[text]" is to
		// "[/text]". For "[text]Hi[/text]rest" it takes "[text]Hi[/text]", drops the first 6 and
		// last 7 characters, returns "Hi" and leaves msg as "rest".
		int num = msg.IndexOf(target);
		string text = msg.Substring(0, num + target.Length);
		text = text.Substring(target.Length - 1);
		text = text.Substring(0, text.Length - target.Length);
		msg = msg.Substring(num + target.Length);
		return text;
	}

	private void getButtonList(string msg)
	{
		// Six '_' pieces, read as three label/reply pairs, one pair per button.
		string[] array = this.getBeginText(ref msg, "[/button]").Split(new char[]
		{
			'_'
		});
		this.buttonLable1.text = array[0];
		this.mButtonTalkContent = array[1];
		this.buttonLable2.text = array[2];
		this.mButtonTalkContent2 = array[3];
		this.buttonLable3.text = array[4];
		this.mButtonTalkContent3 = array[5];
	}

	public void FreeGetReward()
	{
		Global.mInterClient.NpcTalk(this.mNpcId, this.mButtonTalkContent);
	}

	public void DoubleGetReward()
	{
		// With enough currency the second reply is sent; otherwise nothing is sent and OnNotEnough
		// runs.
		if (Global.mInterClient.mMainCharacter.mVCoin >= this.yuanbao1)
		{
			Global.mInterClient.NpcTalk(this.mNpcId, this.mButtonTalkContent2);
		}
		else
		{
			this.OnNotEnough();
		}
	}

	public void FourfoldGetReward()
	{
		if (Global.mInterClient.mMainCharacter.mVCoin >= this.yuanbao2)
		{
			Global.mInterClient.NpcTalk(this.mNpcId, this.mButtonTalkContent3);
		}
		else
		{
			this.OnNotEnough();
		}
	}

	private void OnNotEnough()
	{
		// When Global.HasRecharge is false, a shortfall shows nothing at all.
		if (!Global.HasRecharge())
		{
			return;
		}
		ConfirmWindowParam confirmWindowParam = new ConfirmWindowParam();
		confirmWindowParam.text = "很抱歉，您的元宝不足";
		// Confirming the window calls RechargeButton, which opens the recharge menu only on a true
		// result.
		confirmWindowParam.clickbutton = new ConfirmWindow.OKorCancle(this.RechargeButton);
		confirmWindowParam.needSelelctTipControl = false;
		confirmWindowParam.enterTitle = "充值";
		MsgDispatch.SendMsg(32879, confirmWindowParam, false);
	}

	public void RechargeButton(bool result)
	{
		if (result)
		{
			AFUIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("开服活动", null, "充值"), null, false, false);
		}
	}

	public void PlaySound()
	{
		Global.OpenCloseSound();
	}
}

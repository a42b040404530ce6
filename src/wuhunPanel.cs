/*
 * Drives a panel showing a rank and level progression: a row of level points, mana and money
 * costs, success chance, and current and next attribute lists, all fed by Lua-side messages. Awake
 * requests data, and cResCommonLuaMsg routes replies by windowid and talkid to FirstPay_View,
 * Shop_Type, Show_Result or Shop_Send_Item. Show_Result plays an effect and sets serverResult,
 * which the next FirstPay_View uses to animate the newly reached point before Show redraws all
 * points. At level 10 the panel switches to the next rank's display. When the guide state is 2,
 * Start and the guide methods step a tutorial over Button1 and the window's close button.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AFEngine;
using Common;
using DG.Tweening;
using Shop;
using UnityEngine;
using WuHunMsg;

public class wuhunPanel : MonoBehaviour
{
	public UILabel Rank;
	public UISprite WHLevel;
	public UISprite Slide;
	public UILabel LingQi;
	public GameObject Button1;
	public GameObject Button2;
	public GameObject CostObj;
	public UILabel Cost;
	public UILabel Level;
	public Transform nowTran;
	public Transform nextTran;
	public UILabel fullGradeLab;
	public UILabel Success;
	public Transform Next;
	public List<wuhunPoint> Points = new List<wuhunPoint>();
	public UISprite mHelp;
	public UILabel helpTitle;
	public UILabel helpContent;
	public GameObject BtnEffect;
	/// <summary>
	/// Last view message; Show, InitNextJie and Show_Result read it, so they rely on a view having
	/// arrived first.
	/// </summary>
	private Msg_S_C_FirstPay_View mInfo;
	private Msg_S_C_Shop_Type ShopMsg;
	/// <summary>
	/// Set by Show_Result and consumed once by the next FirstPay_View to animate the point for the
	/// new level.
	/// </summary>
	private bool serverResult;
	/// <summary>
	/// True while a point tween or rank transition runs; Button1Click ignores clicks then.
	/// </summary>
	private bool isPlaying;
	private bool isFail;
	public GameObject GetLingQiPanel;
	/// <summary>
	/// Lets FirstPay_View jump straight to the next-rank display only on the first level-10 view.
	/// </summary>
	private bool isFirst;
	private Vector3 fxPosition;
	/// <summary>
	/// mIsFull is set by SetNextFullAct and makes Button1Click show an alert. isFull is set by
	/// SetFullGrade and suppresses the level-10 transition and the button highlight. Apart from
	/// mIsFull in Start, neither is reset to false.
	/// </summary>
	private bool mIsFull;
	private bool isFull;
	private bool ShowGuide;
	private int CurrentGuideId = -1;
	private GuideManager.GuideIdentify CurrentGuideIdentify;

	private void Awake()
	{
		this.isFirst = true;
		// Effect anchor scaled by the UI camera size and uiFactor so it moves with screen scaling.
		this.fxPosition = new Vector3(-176f * DisplayMap.UICameraSize * Global.uiFactor, 17f * DisplayMap.UICameraSize * Global.uiFactor);
		MsgDispatch.AddListener(16406, this.cResCommonLuaMsg);
		UIEventListener.Get(this.Button1).onClick = new UIEventListener.VoidDelegate(this.Button1Click);
		UIEventListener.Get(this.Button2).onClick = new UIEventListener.VoidDelegate(this.Button2Click);
		UIEventListener.Get(this.CostObj).onClick = new UIEventListener.VoidDelegate(this.CostClick);
		// Help stays visible while the icon is held and closes on release.
		this.mHelp.GetComponent<UIEventTrigger>().onPress.Add(new EventDelegate(delegate()
		{
			this.OnHelpPress(true);
		}));
		this.mHelp.GetComponent<UIEventTrigger>().onRelease.Add(new EventDelegate(delegate()
		{
			this.OnHelpPress(false);
		}));
		// Two data requests (100 and 102) go to the WuHun Lua handler; their replies arrive
		// through cResCommonLuaMsg.
		this.SendLuaMsg<string>(100, string.Empty, "WuHun");
		this.SendLuaMsg<string>(102, string.Empty, "WuHun");
	}

	private void OnDestroy()
	{
		// If a guide step was shown, closing the panel also closes that step and resets
		// isGuideOpen to 0.
		MsgDispatch.RemoveListener(16406, this.cResCommonLuaMsg);
		if (this.ShowGuide)
		{
			GuideManager.Instance().CloseGuide(this.CurrentGuideId, true);
			SQCtrl.Instance.isGuideOpen = 0;
		}
	}

	private void Start()
	{
		this.mIsFull = false;
		// The current guide must be resolved here before StartGuide runs below.
		if (SQCtrl.Instance.isGuideOpen == 2)
		{
			this.InitCurrentGuide();
		}
		this.nextTran.gameObject.SetActive(false);
		this.fullGradeLab.gameObject.SetActive(false);
		if (SQCtrl.Instance.isGuideOpen == 2)
		{
			this.StartGuide();
		}
	}

	private void SendLuaMsg<T>(int msgid, T t, string lua = "WuHun")
	{
		Global.SendLuaMsg<T>(lua, msgid, t);
	}

	private void cResCommonLuaMsg(object param)
	{
		// The cast throws if param is not a Dictionary<object, object>, and unboxing windowid or
		// talkid throws if they are not boxed ints.
		Dictionary<object, object> dictionary = (Dictionary<object, object>)param;
		object value;
		if (dictionary.TryGetValue("windowid", out value))
		{
			int num = (int)value;
			// Window 10056 carries talkid 1 (view), 2 (shop type) and 3 (upgrade result); window
			// 10006 carries talkid 1 (shop item).
			if (num != 10006)
			{
				if (num == 10056)
				{
					object value2;
					if (dictionary.TryGetValue("talkid", out value2))
					{
						switch ((int)value2)
						{
						case 1:
						{
							object value3;
							if (dictionary.TryGetValue("msg", out value3) && value3 != null)
							{
								this.FirstPay_View((Stream)value3);
							}
							break;
						}
						case 2:
						{
							object value3;
							if (dictionary.TryGetValue("msg", out value3) && value3 != null)
							{
								this.Shop_Type((Stream)value3);
							}
							break;
						}
						case 3:
						{
							object value3;
							if (dictionary.TryGetValue("msg", out value3) && value3 != null)
							{
								this.Show_Result((Stream)value3);
							}
							break;
						}
						}
					}
				}
			}
			else
			{
				object value2;
				if (dictionary.TryGetValue("talkid", out value2))
				{
					int num2 = (int)value2;
					if (num2 == 1)
					{
						object value3;
						if (dictionary.TryGetValue("msg", out value3) && value3 != null)
						{
							this.Shop_Send_Item((Stream)value3);
						}
					}
				}
			}
			// Checked apart from the branches above: windowid 10005 with talkid 5 closes all
			// windows.
			if ((int)value == 10005)
			{
				object value2;
				if (dictionary.TryGetValue("talkid", out value2) && (int)value2 == 5)
				{
					UIManager.GetInstance().CloseAllAfwindow();
				}
			}
		}
	}

	private void FirstPay_View(Stream msg)
	{
		// A null result returns early and leaves the earlier display in place.
		this.mInfo = Global.ProtoDeserialize<Msg_S_C_FirstPay_View>(msg);
		if (this.mInfo == null)
		{
			return;
		}
		SQCtrl.Instance.FreshWuHunGrade((int)this.mInfo.nRank);
		SQCtrl.Instance.FreshWuHunLevel((int)this.mInfo.nLevel);
		FunctionManager.Instance.OnLevelChange();
		this.SetFullGrade(this.mInfo.nextArrInfo);
		// The rank sprite is zero-padded to two digits: rank 3 gives "jie_03", rank 12 gives
		// "jie_12".
		this.WHLevel.spriteName = "jie_" + ((this.mInfo.nRank <= 9) ? ("0" + this.mInfo.nRank) : this.mInfo.nRank.ToString());
		this.LingQi.text = this.GetNumColor(this.mInfo.nMana, this.mInfo.nNeedMana, false);
		this.SetBarSprite(this.mInfo.nMana, this.mInfo.nNeedMana, false);
		this.SetSuccess(this.mInfo.nProb, this.mInfo.nprobVip);
		// Shows bound money if it covers the cost, otherwise unbound money if that covers it,
		// otherwise bound money in red. Example: cost 5000, bound 3000, unbound 8000 shows 8000 in
		// green.
		long num = 0L;
		if (Global.mInterClient.mMainCharacter.mGameMoneyBind >= this.mInfo.nNeedMoney)
		{
			num = Global.mInterClient.mMainCharacter.mGameMoneyBind;
		}
		else if (Global.mInterClient.mMainCharacter.mGameMoney >= this.mInfo.nNeedMoney)
		{
			num = Global.mInterClient.mMainCharacter.mGameMoney;
		}
		else
		{
			num = Global.mInterClient.mMainCharacter.mGameMoneyBind;
		}
		this.Cost.text = this.GetNumColor(num, (long)this.mInfo.nNeedMoney, true);
		this.SetBtnEffect(this.mInfo.nMana, this.mInfo.nNeedMana, num, (long)this.mInfo.nNeedMoney);
		this.Level.text = "[ffefc9]武魂等级：" + SQCtrl.Instance.GradeNumtoCN((int)this.mInfo.nRank) + "阶" + this.mInfo.nLevel + "级";
		this.SetAttribute(this.mInfo.curArrInfo, this.nowTran);
		this.SetAttribute(this.mInfo.nextArrInfo, this.nextTran);
		// The first level-10 view that is not full goes straight to the next-rank layout.
		if (this.mInfo.nLevel == 10u && !this.isFull && this.isFirst)
		{
			this.isFirst = false;
			this.InitNextJie();
		}
		else
		{
			// After a successful upgrade, only the point at index nLevel - 1 is animated before
			// returning; TweenOver then calls Show. A failed attempt skips the redraw.
			if (this.serverResult && !this.isFail)
			{
				this.serverResult = false;
				for (int i = 0; i < this.Points.Count; i++)
				{
					// At nLevel 0 the unsigned subtraction wraps to its maximum, no index matches,
					// and the code falls through to Show.
					if ((long)i == (long)((ulong)(mInfo.nLevel - 1u)))
					{
						this.isPlaying = true;
						this.Points[i].playTween(new Action<int>(this.TweenOver));
						return;
					}
				}
			}
			if (!this.isFail)
			{
				this.Show();
			}
		}
	}

	private void TweenOver(int next)
	{
		this.Show();
	}

	/// <summary>
	/// Point i, for level i + 1, shows its frame animation when nLevel is at least i + 1, and a
	/// full light when nLevel is greater. The Next marker moves to point index nLevel, the next one
	/// to reach, and hides when there is none. Example: nLevel 3 animates points 0 to 2, fully
	/// lights 0 and 1, and puts the marker on point 3.
	/// </summary>
	private void Show()
	{
		bool flag = false;
		for (int i = 0; i < this.Points.Count; i++)
		{
			wuhunPoint wuhunPoint = this.Points[i];
			int num = i + 1;
			wuhunPoint.Init((int)this.mInfo.nLevel, (ulong)this.mInfo.nLevel >= (ulong)((long)num), (ulong)this.mInfo.nLevel > (ulong)((long)num));
			if ((long)i == (long)((ulong)this.mInfo.nLevel))
			{
				this.Next.position = wuhunPoint.transform.position;
				flag = true;
			}
		}
		if (this.Next.gameObject.activeSelf != flag)
		{
			this.Next.gameObject.SetActive(flag);
		}
		// At level 10 and not full, moves to the next rank after 0.6 s; isPlaying stays true until
		// InitNextJie clears it.
		if (this.mInfo.nLevel == 10u && !this.isFull)
		{
			base.Invoke("InitNextJie", 0.6f);
		}
		else
		{
			this.isPlaying = false;
		}
	}

	/// <summary>
	/// Clears every point and shows rank + 1 at level 0 from local data, without waiting for a
	/// server reply.
	/// </summary>
	private void InitNextJie()
	{
		for (int i = 0; i < this.Points.Count; i++)
		{
			this.Points[i].FrameAnim.SetActive(false);
			this.Points[i].Light.gameObject.SetActive(false);
		}
		this.Next.gameObject.SetActive(true);
		this.Next.position = this.Points[0].transform.position;
		this.WHLevel.spriteName = "jie_" + ((this.mInfo.nRank + 1 <= 9) ? ("0" + (this.mInfo.nRank + 1)) : (this.mInfo.nRank + 1).ToString());
		this.Level.text = "[ffefc9]武魂等级：" + SQCtrl.Instance.GradeNumtoCN((int)(this.mInfo.nRank + 1)) + "阶0级";
		this.isPlaying = false;
	}

	private void Shop_Type(Stream msg)
	{
		// Asks the Shop Lua handler for items of the received type; ShopMsg must exist before
		// Shop_Send_Item compares against it.
		this.ShopMsg = Global.ProtoDeserialize<Msg_S_C_Shop_Type>(msg);
		Msg_C_S_Shop_Notify_Item msg_C_S_Shop_Notify_Item = new Msg_C_S_Shop_Notify_Item();
		msg_C_S_Shop_Notify_Item.nType = this.ShopMsg.nType;
		this.SendLuaMsg<Msg_C_S_Shop_Notify_Item>(100, msg_C_S_Shop_Notify_Item, "Shop");
	}

	private void Shop_Send_Item(Stream msg)
	{
		Msg_S_C_Shop_Send_Item msg_S_C_Shop_Send_Item = Global.ProtoDeserialize<Msg_S_C_Shop_Send_Item>(msg);
		if (msg_S_C_Shop_Send_Item == null || msg_S_C_Shop_Send_Item.nType != this.ShopMsg.nType)
		{
			return;
		}
	}

	/// <summary>
	/// A result of 1 is success and any other value is failure. A success at level 9, which reaches
	/// level 10, plays the level-up effect after 0.5 s instead of the success effect.
	/// </summary>
	private void Show_Result(Stream msg)
	{
		Msg_S_C_Level_Result msg_S_C_Level_Result = Global.ProtoDeserialize<Msg_S_C_Level_Result>(msg);
		if (msg_S_C_Level_Result.nResult != 1u)
		{
			this.isFail = true;
			this.PlayFailFx();
		}
		else
		{
			this.isFail = false;
			if (this.mInfo.nLevel != 9u)
			{
				this.PlaySuccessFx();
			}
			else
			{
				base.Invoke("PlayLevelUPFx", 0.5f);
			}
		}
		this.serverResult = true;
	}

	protected void PlaySuccessFx()
	{
		UIMsgReceive.instance.PlaySucceedEffect(this.fxPosition);
	}

	protected void PlayFailFx()
	{
		UIMsgReceive.instance.PlayFailedEffect(this.fxPosition);
	}

	protected void PlayLevelUPFx()
	{
		UIMsgReceive.instance.PlayLevelUPEffect(this.fxPosition);
	}

	private void Button1Click(GameObject obj)
	{
		if (this.mIsFull)
		{
			Global.Alert("武魂已满级");
			return;
		}
		if (!this.isPlaying)
		{
			this.SendLuaMsg<string>(101, string.Empty, "WuHun");
		}
	}

	private void Button2Click(GameObject obj)
	{
		this.GetLingQiPanel.SetActive(true);
	}

	private void CostClick(GameObject obj)
	{
		this.GetLingQiPanel.SetActive(false);
	}

	/// <summary>
	/// The fill ratio is clamped to 0..1: 30 of 120 gives 0.25 and 150 of 120 gives 1.
	/// </summary>
	private void SetBarSprite(int a, int b, bool anim = false)
	{
		float num = (float)a / (float)b;
		if (num < 0f)
		{
			num = 0f;
		}
		if (num > 1f)
		{
			num = 1f;
		}
		this.Slide.fillAmount = num;
	}

	/// <summary>
	/// Example: per 40 and add 10 show a coloured 40% followed by a green VIP +10% bracket.
	/// </summary>
	private void SetSuccess(int per, int add)
	{
		string text = "[ffc800]" + per + "%[-]";
		string text2 = text;
		text = string.Concat(new object[]
		{
			text2,
			"[00ff00]（VIP+",
			add,
			"%）[-]"
		});
		this.Success.text = "[9a8c7d]当前激活成功率：[-]" + text;
	}

	/// <summary>
	/// Types 3, 4 and 5 appear only for jobs 100, 101 and 102 respectively; other types always
	/// appear. Rows are reused by name under parent or cloned from the Level label, and each value
	/// sits in a child named Num at x 160.
	/// </summary>
	private void SetAttribute(List<sArrtInfo> list, Transform parent)
	{
		int num = 0;
		for (int i = 0; i < list.Count; i++)
		{
			sArrtInfo sArrtInfo = list[i];
			if (sArrtInfo.nAttrType != 3 || SQCtrl.Instance.nJob == 100)
			{
				if (sArrtInfo.nAttrType != 4 || SQCtrl.Instance.nJob == 101)
				{
					if (sArrtInfo.nAttrType != 5 || SQCtrl.Instance.nJob == 102)
					{
						string attrName = this.GetAttrName((int)sArrtInfo.nAttrType);
						Transform transform = parent.Find(attrName);
						if (!transform)
						{
							transform = UnityEngine.Object.Instantiate<GameObject>(this.Level.gameObject, parent).transform;
						}
						transform.name = attrName;
						transform.localScale = Vector3.one;
						// num counts only displayed rows, so hidden types leave no gap: rows sit
						// at y -1, -28, -55 and so on.
						transform.localPosition = new Vector3(-45f, (float)(-(float)num * 27) - 1f);
						UILabel component = transform.GetComponent<UILabel>();
						component.depth = 20;
						component.fontSize = 20;
						component.text = "[9a8c7d]" + attrName;
						Transform transform2 = transform.Find("Num");
						if (!transform2)
						{
							transform2 = UnityEngine.Object.Instantiate<GameObject>(this.Level.gameObject, transform).transform;
						}
						transform2.name = "Num";
						transform2.localScale = Vector3.one;
						transform2.localPosition = new Vector3(160f, 0f);
						UILabel component2 = transform2.GetComponent<UILabel>();
						component2.depth = 20;
						component2.fontSize = 20;
						string text = (!this.minmaxShow((int)sArrtInfo.nAttrType)) ? sArrtInfo.nMinValue.ToString() : (sArrtInfo.nMinValue + "-" + sArrtInfo.nMaxValue);
						// Type 7 is stored in hundredths of a percent: 1250 shows 12.50%.
						// minmaxShow is false for 7, so only the single-value branch applies.
						if (sArrtInfo.nAttrType == 7u)
						{
							text = ((!this.minmaxShow((int)sArrtInfo.nAttrType)) ? ((float)sArrtInfo.nMinValue / 100f).ToString("#0.00") + "%" : (((float)sArrtInfo.nMinValue / 100f).ToString("#0.00") + "%-" + ((float)sArrtInfo.nMaxValue).ToString("#0.00") + "%"));
						}
						component2.text = text;
						num++;
					}
				}
			}
		}
	}

	private bool minmaxShow(int type)
	{
		// Types 1 to 5 show a min-max range; all others show only the minimum.
		return type == 1 || type == 2 || type == 3 || type == 4 || type == 5;
	}

	private string GetAttrName(int type)
	{
		switch (type)
		{
		case 1:
			return "物理防御";
		case 2:
			return "魔法防御";
		case 3:
			return "物理攻击";
		case 4:
			return "法术攻击";
		case 5:
			return "道术攻击";
		case 6:
			return "暴  击  力";
		case 7:
			return "暴  击  率";
		case 8:
			return "生命上限";
		case 9:
			return "生命恢复";
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// Treated as full when the next-level list is empty, or has more than one entry and includes
	/// type 8 with a minimum of 0; a single-entry list never counts as full. This only ever sets
	/// isFull to true.
	/// </summary>
	private void SetFullGrade(List<sArrtInfo> list)
	{
		if (list.Count > 1)
		{
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i].nAttrType == 8u && list[i].nMinValue == 0u)
				{
					this.SetNextFullAct(true);
					this.isFull = true;
					return;
				}
			}
		}
		else if (list.Count == 0)
		{
			this.SetNextFullAct(true);
			this.isFull = true;
			return;
		}
		this.SetNextFullAct(false);
	}

	private void SetNextFullAct(bool isFull)
	{
		if (isFull)
		{
			this.Button1.transform.Find("Label").GetComponent<UILabel>().text = "已满级";
			this.Button1.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "button_3";
			this.mIsFull = true;
		}
		this.nextTran.gameObject.SetActive(!isFull);
		this.fullGradeLab.gameObject.SetActive(isFull);
	}

	/// <summary>
	/// Green when cur covers max, red otherwise. With wan, values of 10000 or more are divided by
	/// 10000 using integer division and given a suffix: 25999 shows as 2.
	/// </summary>
	private string GetNumColor(long cur, long max, bool wan = false)
	{
		if (!wan)
		{
			if (cur >= max)
			{
				return "[00ff00]" + cur + "[-]/[BEB3A7]" + max;
			}
			return "[ff0000]" + cur + "[-]/[BEB3A7]" + max;
		}
		else
		{
			if (cur >= max)
			{
				return string.Concat(new string[]
				{
					"[00ff00]",
					(cur >= 10000L) ? (cur / 10000L + "万") : cur.ToString(),
					"[-]/[BEB3A7]",
					(max >= 10000L) ? (max / 10000L + "万") : max.ToString()
				});
			}
			return string.Concat(new string[]
			{
				"[ff0000]",
				(cur >= 10000L) ? (cur / 10000L + "万") : cur.ToString(),
				"[-]/[BEB3A7]",
				(max >= 10000L) ? (max / 10000L + "万") : max.ToString()
			});
		}
	}

	/// <summary>
	/// Highlights the upgrade button only when both mana and money suffice and the level is not
	/// full.
	/// </summary>
	private void SetBtnEffect(int cur, int max, long curMoney, long needMoney)
	{
		bool active = false;
		if (cur >= max && curMoney >= needMoney)
		{
			active = true;
		}
		this.BtnEffect.SetActive(active && !this.isFull);
	}

	private void OnHelpPress(bool param)
	{
		if (param)
		{
			PubHelp.Instance.ShowHelp(this.helpTitle.text, this.helpContent.text, 99, "Default", 792, 412, 1f);
			this.mHelp.color = Color.gray;
			Global.OpenCloseSound();
		}
		else
		{
			PubHelp.Instance.Close();
			this.mHelp.color = Color.white;
		}
	}

	private void MoveStor()
	{
		Global.UIOpenSound();
		Global.mInterClient.VcoinShopList(1, 0);
	}

	private void MoveHeroHome()
	{
		Global.UIOpenSound();
		Msg_C_S_Fly_To msg_C_S_Fly_To = new Msg_C_S_Fly_To();
		msg_C_S_Fly_To.strFlyName = "羽毛副本";
		Global.SendLuaMsg<Msg_C_S_Fly_To>("Common", 104, msg_C_S_Fly_To);
	}

	/// <summary>
	/// Checks TaskWH5, TaskWH6 and TaskWH7 in that order and keeps the first one reported as
	/// triggered with a step other than -1. If none qualifies, CurrentGuideId stays -1 and
	/// StartGuide does nothing.
	/// </summary>
	private void InitCurrentGuide()
	{
		if (GuideManager.GuideEnd)
		{
			return;
		}
		int guideID = -1;
		int num = 0;
		guideID = GuideManager.Instance().GetGuideID(GuideManager.GuideType.IntType, GuideManager.GuideIdentify.TaskWH5);
		if (GuideManager.Instance().IsTriggerGuideID(guideID, ref num) && num != -1)
		{
			this.CurrentGuideIdentify = GuideManager.GuideIdentify.TaskWH5;
			this.CurrentGuideId = guideID;
		}
		else
		{
			guideID = GuideManager.Instance().GetGuideID(GuideManager.GuideType.IntType, GuideManager.GuideIdentify.TaskWH6);
			if (GuideManager.Instance().IsTriggerGuideID(guideID, ref num) && num != -1)
			{
				this.CurrentGuideIdentify = GuideManager.GuideIdentify.TaskWH6;
				this.CurrentGuideId = guideID;
			}
			else
			{
				guideID = GuideManager.Instance().GetGuideID(GuideManager.GuideType.IntType, GuideManager.GuideIdentify.TaskWH7);
				if (GuideManager.Instance().IsTriggerGuideID(guideID, ref num) && num != -1)
				{
					this.CurrentGuideIdentify = GuideManager.GuideIdentify.TaskWH7;
					this.CurrentGuideId = guideID;
				}
			}
		}
	}

	private void StartGuide()
	{
		if (GuideManager.GuideEnd || this.CurrentGuideId == -1)
		{
			return;
		}
		int num = 0;
		if (GuideManager.Instance().IsTriggerGuideID(this.CurrentGuideId, ref num))
		{
			// Steps 0 and 1 point at Button1 with different callback names, and step 2 points at
			// the window close button. ShowGuide is set whenever the guide is triggered, even if
			// no step matched.
			if (num == 0)
			{
				if (this.Button1 != null)
				{
					GuideManager.Instance().ShowGuide(this.CurrentGuideId, this.Button1.transform.position, string.Empty, 140, 60, 1, base.gameObject, "ButtonClick_Guide", null, string.Empty, 0, 0, false, true);
				}
			}
			else if (num == 1)
			{
				if (this.Button1 != null)
				{
					GuideManager.Instance().ShowGuide(this.CurrentGuideId, this.Button1.transform.position, string.Empty, 140, 60, 1, base.gameObject, "ButtonClick_Guide2", null, string.Empty, 0, 0, false, true);
				}
			}
			else if (num == 2 && AfWindowMgr.Instance.GetCloseTransform() != null)
			{
				GuideManager.Instance().ShowGuide(this.CurrentGuideId, AfWindowMgr.Instance.GetCloseTransform().position, string.Empty, 70, 70, 3, base.gameObject, "Close_Guide", null, string.Empty, 0, 0, false, true);
			}
			this.ShowGuide = true;
		}
	}

	/// <summary>
	/// Performs the click, closes the current step and re-runs StartGuide so the next step can
	/// appear.
	/// </summary>
	private void ButtonClick_Guide()
	{
		this.Button1Click(null);
		GuideManager.Instance().CloseGuide(this.CurrentGuideId, true);
		this.StartGuide();
	}

	private void ButtonClick_Guide2()
	{
		this.Button1Click(null);
		GuideManager.Instance().CloseGuide(this.CurrentGuideId, true);
		this.StartGuide();
	}

	/// <summary>
	/// Ends the guide, sends message 36866 with 150, and closes afmenu.
	/// </summary>
	private void Close_Guide()
	{
		GuideManager.Instance().CloseGuide(this.CurrentGuideId, true);
		SQCtrl.Instance.isGuideOpen = 0;
		MsgDispatch.SendMsg(36866, 150, false);
		UIManager.GetInstance().Close("afmenu");
	}
}

/*
 * Receives chat, system, reward and item events through MsgDispatch, turns them into NGUI markup,
 * and shows them as a short chat strip, floating tips and queued tip messages. Chat goes from
 * FreshRecieveMessage into the RecieveMessage/messageType queue and the AllRecieveMessage history,
 * then AddChatMessage builds a ChatText row, removes the queue head, and ReedFromList trims the
 * strip to five rows and stacks them. Voice lines marked with [%99%] are appended to AutoVoiceList
 * and VoiceTypeList, which AutoPlayVoiceMsg walks from Update using lastVoiceID and VoiceDic. Item
 * gains pass through GetEquipMessage and an EquipUtil.GetDesp callback into ItemList, which
 * ShowItemChangePanel and ShowChangItemTip drain one position at a time under the static
 * isChangItem gate. OnEnable and OnDisable add and remove the same fifteen handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using AFEngine;
using Common;
using InterMsg;
using UnityEngine;

public class ChatMessage : MonoBehaviour, ChatEventHandler
{
	/// <summary>
	/// Carries the bag item and the original message dictionary through EquipUtil.GetDesp, so the
	/// ShowEquipCanEquipTips callback can still read show_flags and the item's position.
	/// </summary>
	public struct ItemChangeParam
	{
		public InterItem it;

		public Dictionary<string, int> imsg;
	}

	private const int MAXCHATMESSAGE = 5;

	/// <summary>
	/// Full history of formatted lines, index-aligned with AllMessageType. Before each add it is
	/// cut to the newest 200, but only while the chat panel is closed. With 205 entries,
	/// RemoveRange(0, 5) leaves 200 and the add makes 201.
	/// </summary>
	public List<string> AllRecieveMessage = new List<string>();

	public List<int> AllMessageType = new List<int>();

	/// <summary>
	/// Lines waiting to become ChatText rows. messageType holds each line's channel at the same
	/// index, and AddChatMessage always removes index 0 from both lists together.
	/// </summary>
	public List<string> RecieveMessage = new List<string>();

	public List<int> messageType = new List<int>();

	/// <summary>
	/// Maps a bag position to an item type id for items that may deserve a change-item tip. A
	/// second item at the same position overwrites the stored type.
	/// </summary>
	public Dictionary<int, int> ItemList = new Dictionary<int, int>();

	private ChatVoiceSystem ctVoiceSys;

	/// <summary>
	/// Voice id the auto-play walk last reached. AutoPlayVoiceMsg looks at the entry right after it
	/// in AutoVoiceList.
	/// </summary>
	public string lastVoiceID;

	/// <summary>
	/// On-screen rows with the newest at index 0. ReedFromList keeps at most five.
	/// </summary>
	private List<ChatText> ChatTextList = new List<ChatText>();

	public UIPanel TipPanel;

	private float CheckMsgSp = 1f;

	private float CheckMsgTime;

	private bool TipsMoveing;

	public GameObject TipsLabel;

	public GameObject ChatText;

	public UIPanel MessPanel;

	public Trumpet trumpet;

	public GameObject ChatButton;

	public GameObject OpenChatButton;

	/// <summary>
	/// FIFO of activity tip texts. Update sends at most one per frame, and only while
	/// isShowingActTip is false.
	/// </summary>
	public List<string> activityMess = new List<string>();

	private GameObject ButtonPanelPref;

	private GameObject ButtonPanel;

	private string NameStr;

	/// <summary>
	/// Voice ids in arrival order. VoiceTypeList holds the channel for each at the same index, and
	/// AddChatMessage skips duplicate ids so the two lists stay aligned.
	/// </summary>
	public List<string> AutoVoiceList = new List<string>();

	public List<int> VoiceTypeList = new List<int>();

	/// <summary>
	/// Static, so it is shared by every instance and lasts until Clear. It maps a voice id to a
	/// flag. AddChatMessage registers ids as false, and AutoPlayVoiceMsg's scan skips ids whose
	/// flag is true.
	/// </summary>
	public static Dictionary<string, bool> VoiceDic = new Dictionary<string, bool>();

	private int EquipPower;

	private bool isNoneEquip;

	/// <summary>
	/// Static gate that is true while a change-item tip is pending. It stops ShowItemChangePanel
	/// from starting a second coroutine. ShowChangItemTip clears it when it shows nothing, and
	/// ClearItemPoition clears it otherwise.
	/// </summary>
	public static bool isChangItem = false;

	public bool isShowChatPanel;

	private Dictionary<string, string> param = new Dictionary<string, string>();

	public GameObject ShowItemPanel;

	private XmlDataParse xdata;

	private bool isShowItemPanel;

	/// <summary>
	/// Counts mouse events of value 11 while a popup is open. The second such event closes the
	/// popup.
	/// </summary>
	private int count;

	public Vector3 ShowItemPos;

	public static bool isCancelTrans = false;

	/// <summary>
	/// Chat button's local y as read in Start. ShowMessageOutChatting restores the button to it.
	/// </summary>
	private float OriginY;

	private ShowPanel sp;

	private UIAtlas faceAtlas;

	private UIAtlas public3Atlas;

	public GameObject newFunctionPanel;

	public bool isShowingActTip;

	/// <summary>
	/// Skill types waiting to be shown. IsShowSkillTip lets only one go out until it is reset from
	/// outside this class.
	/// </summary>
	public List<int> SkillTips = new List<int>();

	public bool IsShowSkillTip;

	public CheckSystem CheckObj;

	public static int[] AutoUseGoodsID = new int[]
	{
		11010,
		11011,
		11012,
		11013,
		11014,
		11015,
		11016,
		11017,
		11018,
		11019,
		11020,
		11021,
		11022,
		11023,
		11024,
		1012,
		1013,
		1014,
		1015,
		1016,
		1017,
		1057,
		1065,
		1081,
		1091,
		1092,
		1061,
		1062,
		1063,
		1064,
		1093
	};

	public AfWindowMgr afWindowManger;

	/// <summary>
	/// Tips of type KillGain go to the kill-gain lane and every other type goes to this normal
	/// lane; both ShowFloatingTips overloads route this way.
	/// </summary>
	public FloatingTip m_normalFloatingTips;

	public FloatingTip m_killGainFloatingTips;

	/// <summary>
	/// Caches the voice system and xdata singletons, loads the button-panel prefab and two atlases
	/// from Resources, and resets the Global last-chat fields. ChatButton must already be assigned
	/// here because its y is read.
	/// </summary>
	private void Start()
	{
		ctVoiceSys = ChatVoiceSystem.mInstance;
		xdata = XmlDataParse.mInstance;
		ButtonPanelPref = (Resources.Load("GameController/Prefab/Chat/buttonPanel", typeof(GameObject)) as GameObject);
		faceAtlas = (Resources.Load("GameController/Prefab/Face/FaceAltas", typeof(UIAtlas)) as UIAtlas);
		public3Atlas = (Resources.Load("CommonAtlas/PubAtlas3/PublicAtlas3", typeof(UIAtlas)) as UIAtlas);
		isNoneEquip = false;
		isShowChatPanel = false;
		isShowItemPanel = false;
		Global.saveLastWords = string.Empty;
		Global.saveLastName = string.Empty;
		Global.lastChatType = 1;
		OriginY = ChatButton.transform.localPosition.y;
	}

	/// <summary>
	/// Each AddListener is matched by a RemoveListener in OnDisable with the same method, so a
	/// disabled component stops receiving these events.
	/// </summary>
	private void OnEnable()
	{
		MsgDispatch.AddListener(32897, OnMouseEvent);
		MsgDispatch.AddListener(16134, HandleItemChange);
		MsgDispatch.AddListener(12626, processHornChat);
		MsgDispatch.AddListener(16208, processWorldChat);
		MsgDispatch.AddListener(12562, processPrivateChat);
		MsgDispatch.AddListener(12578, processGuildChat);
		MsgDispatch.AddListener(16136, GetSkillActive);
		MsgDispatch.AddListener(16147, RecieveEXPMessage);
		MsgDispatch.AddListener(16180, processTeamChat);
		MsgDispatch.AddListener(16181, processNormalChat);
		MsgDispatch.AddListener(16281, Showaa);
		MsgDispatch.AddListener(16422, GetInnerPowerMessage);
		MsgDispatch.AddListener(16128, OnMapEnter);
		MsgDispatch.AddListener(32829, CloseActivityTips);
		MsgDispatch.AddListener(33026, ProcessGPSLabel);
	}

	private void OnDisable()
	{
		MsgDispatch.RemoveListener(32897, OnMouseEvent);
		MsgDispatch.RemoveListener(16134, HandleItemChange);
		MsgDispatch.RemoveListener(12626, processHornChat);
		MsgDispatch.RemoveListener(16208, processWorldChat);
		MsgDispatch.RemoveListener(12562, processPrivateChat);
		MsgDispatch.RemoveListener(12578, processGuildChat);
		MsgDispatch.RemoveListener(16136, GetSkillActive);
		MsgDispatch.RemoveListener(16147, RecieveEXPMessage);
		MsgDispatch.RemoveListener(16180, processTeamChat);
		MsgDispatch.RemoveListener(16181, processNormalChat);
		MsgDispatch.RemoveListener(16281, Showaa);
		MsgDispatch.RemoveListener(16422, GetInnerPowerMessage);
		MsgDispatch.RemoveListener(16128, OnMapEnter);
		MsgDispatch.RemoveListener(32829, CloseActivityTips);
		MsgDispatch.RemoveListener(33026, ProcessGPSLabel);
	}

	private void CloseActivityTips(object param)
	{
		isShowingActTip = false;
	}

	/// <summary>
	/// The text must contain "[00f2e7]". Otherwise IndexOf returns -1 and Substring throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	private void ProcessGPSLabel(object param)
	{
		string text = (string)param;
		int num = text.IndexOf("[00f2e7]");
		string text2 = text.Substring(num);
		// Removes the closing color and url tags so the place name sits inside the prompt's own
		// color markup.
		text2 = text2.Replace("[-][/url]", string.Empty);
		ConfirmWindowParam confirmWindowParam = new ConfirmWindowParam();
		confirmWindowParam.text = "[FF6600]少侠！确定要前往[-]" + text2 + "[FF6600]吗？[-]";
		// The confirm window reports the user's choice to RechargeButton.
		confirmWindowParam.clickbutton = RechargeButton;
		confirmWindowParam.needSelelctTipControl = false;
		confirmWindowParam.enterTitle = "传送";
		MsgDispatch.SendMsg(32879, confirmWindowParam);
	}

	/// <summary>
	/// True moves to the pending GPS position through xdata; false cancels that pending GPS target.
	/// </summary>
	private void RechargeButton(bool result)
	{
		if (result)
		{
			xdata.GotoGPSPos();
		}
		else
		{
			xdata.CancelGPS();
		}
	}

	/// <summary>
	/// Channel numbers set by these handlers are normal 1, team 2, guild 3, world 4, horn 5 and
	/// private 0; ShowSystemMessage uses 6. AddChatMessage uses the number to index Chat.colorStr
	/// and Chat.ChanelStr.
	/// </summary>
	private void processNormalChat(object param)
	{
		FreshRecieveMessage(1, param);
	}

	private void processTeamChat(object param)
	{
		FreshRecieveMessage(2, param);
	}

	private void processHornChat(object param)
	{
		FreshRecieveMessage(5, param);
	}

	private void processWorldChat(object param)
	{
		FreshRecieveMessage(4, param);
	}

	private void processPrivateChat(object param)
	{
		FreshRecieveMessage(0, param);
		// Private chat also sets notice status 1 on two separate notice keys.
		Global.uiMsgReceive.mNoticeSystem.SetStatus(1, "私聊1");
		Global.uiMsgReceive.mNoticeSystem.SetStatus(1, "私聊2");
	}

	private void processGuildChat(object param)
	{
		FreshRecieveMessage(3, param);
	}

	private void HandleItemChange(object param)
	{
		GetEquipMessage(param);
	}

	/// <summary>
	/// Does nothing unless a popup is open. When ShowItemPanel exists, sp must be non-null as well,
	/// because sp is read without a check. Clicks flagged on the panel through sp.isClickPanel are
	/// not counted.
	/// </summary>
	private void OnMouseEvent(object param)
	{
		int num = (int)param;
		if (isShowItemPanel)
		{
			if (ShowItemPanel != null)
			{
				// After the panel opens, the first event 11 sets count to 1 and the second sets it
				// to 2. Because 2 is greater than 1, the panel is destroyed and count is reset.
				if (num == 11 && !sp.isClickPanel)
				{
					count++;
					if (count > 1)
					{
						count = 0;
						if (ShowItemPanel != null)
						{
							UnityEngine.Object.Destroy(ShowItemPanel);
							ShowItemPanel = null;
							sp = null;
						}
						isShowItemPanel = false;
						return;
					}
				}
				// A close request from the panel wins over counting. A click on the panel only
				// clears its flag, so the next outside click is counted again.
				if (sp.isClosePanel)
				{
					if (ShowItemPanel != null)
					{
						if (count > 0)
						{
							count = 0;
						}
						UnityEngine.Object.Destroy(ShowItemPanel);
						ShowItemPanel = null;
						sp = null;
					}
					isShowItemPanel = false;
				}
				else if (sp.isClickPanel)
				{
					sp.isClickPanel = false;
				}
			}
			else if (num == 11)
			{
				count++;
				if (count > 1)
				{
					count = 0;
					isShowItemPanel = false;
					if (ButtonPanel != null)
					{
						UnityEngine.Object.Destroy(ButtonPanel);
						ButtonPanel = null;
					}
				}
			}
		}
	}

	private void Update()
	{
		// A show-item request raised while the chat panel is closed is dropped.
		if (xdata != null && xdata.isShowItem && !isShowChatPanel)
		{
			xdata.isShowItem = false;
		}
		// Consumes a name-click request from xdata: the name is copied before ClickName builds the
		// popup, and the button handlers read it later.
		if (xdata != null && xdata.isShowName && !isShowChatPanel)
		{
			xdata.isShowName = false;
			NameStr = xdata.NameStr;
			ClickName();
		}
		// Activity tips wait until the map reports initflag 2. Only the head is sent and removed
		// each frame.
		if (activityMess.Count > 0 && DisplayMap.mGround != null && DisplayMap.mGround.initflag == 2 && !isShowingActTip)
		{
			MsgDispatch.SendMsg(32828, activityMess[0]);
			activityMess.RemoveAt(0);
		}
		// Drains one queued line per frame once the map is ready. AddChatMessage removes the head,
		// so the queue shrinks by one each time.
		if (RecieveMessage.Count > 0 && DisplayMap.mGround != null && DisplayMap.mGround.initflag == 2)
		{
			AddChatMessage(RecieveMessage[0]);
		}
		HideMessage();
		// Sends the oldest skill tip and sets IsShowSkillTip, which blocks further tips until it
		// is cleared.
		if (!IsShowSkillTip && SkillTips.Count > 0)
		{
			MsgDispatch.SendMsg(32826, SkillTips[0]);
			SkillTips.RemoveAt(0);
			IsShowSkillTip = true;
		}
		AutoPlayVoiceMsg();
	}

	/// <summary>
	/// Starts a tip only when none is pending, ItemList has entries, and the check tip object is
	/// hidden. It takes the first key in the dictionary's enumeration order.
	/// </summary>
	public void ShowItemChangePanel()
	{
		if (!isChangItem && ItemList.Count > 0 && !CheckObj.TipsObj.activeSelf)
		{
			isChangItem = true;
			List<int> list = new List<int>(ItemList.Keys);
			StartCoroutine(ShowChangItemTip(list[0]));
		}
	}

	/// <summary>
	/// Destroys any existing button panel or item panel, so at most one popup exists, then builds
	/// the name button panel.
	/// </summary>
	private void ClickName()
	{
		if (ButtonPanel != null)
		{
			UnityEngine.Object.Destroy(ButtonPanel);
			ButtonPanel = null;
		}
		if (ShowItemPanel != null)
		{
			DisplayMap.mShowXunzhang = false;
			UnityEngine.Object.Destroy(ShowItemPanel);
			ShowItemPanel = null;
			sp = null;
			count = 0;
		}
		ButtonPanel = UnityEngine.Object.Instantiate(ButtonPanelPref);
		ButtonPanel.transform.parent = base.gameObject.transform;
		// Places the panel at the clicked row's world position (set by HadleLink), then shifts it
		// 200 local units right and up and sets z to -20.
		ButtonPanel.transform.position = ShowItemPos;
		ButtonPanel.transform.localPosition = new Vector3(ButtonPanel.transform.localPosition.x + 200f, ButtonPanel.transform.localPosition.y + 200f, -20f);
		ButtonPanel.transform.localScale = Vector3.one;
		UIButtonMessage[] componentsInChildren = ButtonPanel.GetComponentsInChildren<UIButtonMessage>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			// UIButtonMessage sends its function name to this GameObject, which is how the
			// ckzb_Click, jwhy_Click, siliao_Click and yqzd_Click handlers here are reached.
			componentsInChildren[i].target = base.gameObject;
		}
		isShowItemPanel = true;
	}

	private void CloseButtonPanel()
	{
		UnityEngine.Object.Destroy(ButtonPanel);
		ButtonPanel = null;
		NameStr = string.Empty;
	}

	/// <summary>
	/// Converts HTML-like markup to NGUI markup. For example, "&lt;font
	/// color='#ff0000'&gt;Hi&lt;/font&gt;&lt;br&gt;" becomes "[ff0000]Hi" followed by a newline.
	/// Null or empty input is returned unchanged.
	/// </summary>
	private string TipStringHander(string desp)
	{
		if (!string.IsNullOrEmpty(desp))
		{
			desp = desp.Replace("<br>", "\n");
			desp = desp.Replace("<br/>", "\n");
			desp = desp.Replace("</br>", string.Empty);
			desp = desp.Replace("<font color='#", "[");
			desp = desp.Replace("'>", "]");
			desp = desp.Replace("</font>", string.Empty);
		}
		return desp;
	}

	/// <summary>
	/// The text is expected to be RecieveMessage[0], because the method removes that queue head
	/// regardless of what is passed in. messageType[0] supplies the channel, whose color and label
	/// are put in front of the line.
	/// </summary>
	public void AddChatMessage(string text)
	{
		string text2 = text;
		string senderName = string.Empty;
		// The sender is whatever comes before the first full-width colon once NGUI symbols are
		// stripped.
		senderName = NGUIText.StripSymbols(text2).Split('：')[0];
		text2 = Chat.colorStr[messageType[0]] + Chat.ChanelStr[messageType[0]] + "[-]" + text2;
		GameObject gameObject = NGUITools.AddChild(MessPanel.gameObject, ChatText);
		ChatText component = gameObject.GetComponent<ChatText>();
		// A voice payload after the colon has the form id_time_extra. For "Name：[%99%]abc_7_x" the
		// id is "abc", the time is 7, and "abc_7_x" is cut from the shown text. Any parse failure
		// blanks the whole line instead.
		if (text2.Contains("[%99%]"))
		{
			string voiceId = string.Empty;
			int voiceTime = 0;
			try
			{
				string text3 = NGUIText.StripSymbols(text2).Split('：')[1];
				voiceId = text3.Replace("[%99%]", string.Empty).Split('_')[0];
				voiceTime = int.Parse(text3.Replace("[%99%]", string.Empty).Split('_')[1]);
				string oldValue = text3.Replace("[%99%]", string.Empty).Split('_')[2];
				text2 = text2.Replace(voiceId + "_" + voiceTime + "_" + oldValue, string.Empty);
			}
			catch
			{
				text2 = string.Empty;
			}
			// Voice lines from the player's own character are never queued for auto-play.
			if (senderName != Global.mInterClient.mMainCharacter.mName)
			{
				// Each channel checks its own auto-play setting. An id that is already queued is
				// not added again.
				switch (messageType[0])
				{
				case 1:
					if (AfSettings.IsAutoPlay_NearbyVoice && !AutoVoiceList.Contains(voiceId))
					{
						AutoVoiceList.Add(voiceId);
						VoiceTypeList.Add(1);
					}
					break;
				case 4:
					if (AfSettings.IsAutoPlay_WorldVoice && !AutoVoiceList.Contains(voiceId))
					{
						AutoVoiceList.Add(voiceId);
						VoiceTypeList.Add(4);
					}
					break;
				case 2:
					if (AfSettings.IsAutoPlay_GroupVoice && !AutoVoiceList.Contains(voiceId))
					{
						AutoVoiceList.Add(voiceId);
						VoiceTypeList.Add(2);
					}
					break;
				case 3:
					if (AfSettings.IsAutoPlay_GuildVoice && !AutoVoiceList.Contains(voiceId))
					{
						AutoVoiceList.Add(voiceId);
						VoiceTypeList.Add(3);
					}
					break;
				case 0:
					if (AfSettings.IsAutoPlay_PrivateVoice && !AutoVoiceList.Contains(voiceId))
					{
						AutoVoiceList.Add(voiceId);
						VoiceTypeList.Add(0);
					}
					break;
				case 5:
					if (AfSettings.IsAutoPlay_HornVoice && !AutoVoiceList.Contains(voiceId))
					{
						AutoVoiceList.Add(voiceId);
						VoiceTypeList.Add(5);
					}
					break;
				}
				// The id is registered as not yet played even when its channel's auto-play setting
				// is off.
				if (!VoiceDic.ContainsKey(voiceId))
				{
					VoiceDic.Add(voiceId, false);
				}
			}
			component.init(this, 18, 360, messageType[0], text2, true, 11f, true, voiceId, voiceTime);
		}
		else
		{
			component.init(this, 18, 360, messageType[0], text2, true, 11f, false, null, 0);
		}
		// The new row goes to the front. Both queue heads are then removed, and the strip is laid
		// out again.
		ChatTextList.Insert(0, component);
		RecieveMessage.RemoveAt(0);
		messageType.RemoveAt(0);
		ReedFromList();
	}

	/// <summary>
	/// Plays the entry after lastVoiceID. When lastVoiceID is not in the list, IndexOf returns -1,
	/// so index 0 is played. On success it posts the shared param dictionary with state "play" and
	/// the id; the same instance is reused on every call.
	/// </summary>
	private void PlayVoice()
	{
		if (ctVoiceSys.Click_PlayRecordFile(AutoVoiceList[AutoVoiceList.IndexOf(lastVoiceID) + 1]))
		{
			param["state"] = "play";
			param["id"] = AutoVoiceList[AutoVoiceList.IndexOf(lastVoiceID) + 1];
			MsgDispatch.SendMsg(32901, param);
		}
	}

	/// <summary>
	/// Runs every frame and stays idle while Global.isVoicePlaying is set or the list is empty.
	/// PlayVoice does not change lastVoiceID.
	/// </summary>
	private void AutoPlayVoiceMsg()
	{
		if (!Global.isVoicePlaying && AutoVoiceList != null && AutoVoiceList.Count > 0)
		{
			if (!string.IsNullOrEmpty(lastVoiceID) && AutoVoiceList.Contains(lastVoiceID))
			{
				// Stops when lastVoiceID is the final entry, since no next entry exists.
				if (AutoVoiceList.Count <= AutoVoiceList.IndexOf(lastVoiceID) + 1)
				{
					return;
				}
				// When the next entry's channel is off, lastVoiceID moves onto it. For [a, b, c]
				// with lastVoiceID a and b's channel off, lastVoiceID becomes b and c is examined
				// on the next frame.
				switch (VoiceTypeList[AutoVoiceList.IndexOf(lastVoiceID) + 1])
				{
				case 1:
					if (AfSettings.IsAutoPlay_NearbyVoice)
					{
						PlayVoice();
					}
					else
					{
						lastVoiceID = AutoVoiceList[AutoVoiceList.IndexOf(lastVoiceID) + 1];
					}
					break;
				case 4:
					if (AfSettings.IsAutoPlay_WorldVoice)
					{
						PlayVoice();
					}
					else
					{
						lastVoiceID = AutoVoiceList[AutoVoiceList.IndexOf(lastVoiceID) + 1];
					}
					break;
				case 2:
					if (AfSettings.IsAutoPlay_GroupVoice)
					{
						PlayVoice();
					}
					else
					{
						lastVoiceID = AutoVoiceList[AutoVoiceList.IndexOf(lastVoiceID) + 1];
					}
					break;
				case 3:
					if (AfSettings.IsAutoPlay_GuildVoice)
					{
						PlayVoice();
					}
					else
					{
						lastVoiceID = AutoVoiceList[AutoVoiceList.IndexOf(lastVoiceID) + 1];
					}
					break;
				case 0:
					if (AfSettings.IsAutoPlay_PrivateVoice)
					{
						PlayVoice();
					}
					else
					{
						lastVoiceID = AutoVoiceList[AutoVoiceList.IndexOf(lastVoiceID) + 1];
					}
					break;
				case 5:
					if (AfSettings.IsAutoPlay_HornVoice)
					{
						PlayVoice();
					}
					else
					{
						lastVoiceID = AutoVoiceList[AutoVoiceList.IndexOf(lastVoiceID) + 1];
					}
					break;
				}
				return;
			}
			// Used when lastVoiceID is empty or no longer listed. Ids missing from VoiceDic or
			// already flagged true are skipped.
			for (int i = 0; i < AutoVoiceList.Count; i++)
			{
				if (!VoiceDic.ContainsKey(AutoVoiceList[i]) || VoiceDic[AutoVoiceList[i]])
				{
					continue;
				}
				// Ids in AutoVoiceList are unique, so IndexOf here returns i itself.
				switch (VoiceTypeList[AutoVoiceList.IndexOf(AutoVoiceList[i])])
				{
				case 1:
					if (AfSettings.IsAutoPlay_NearbyVoice)
					{
						PlayVoice();
					}
					break;
				case 4:
					if (AfSettings.IsAutoPlay_WorldVoice)
					{
						PlayVoice();
					}
					break;
				case 2:
					if (AfSettings.IsAutoPlay_GroupVoice)
					{
						PlayVoice();
					}
					break;
				case 3:
					if (AfSettings.IsAutoPlay_GuildVoice)
					{
						PlayVoice();
					}
					break;
				case 0:
					if (AfSettings.IsAutoPlay_PrivateVoice)
					{
						PlayVoice();
					}
					break;
				case 5:
					if (AfSettings.IsAutoPlay_HornVoice)
					{
						PlayVoice();
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// Waits five seconds, then hides ChatButton and shows OpenChatButton in its place.
	/// </summary>
	private IEnumerator DelayToCloseChatButton()
	{
		yield return new WaitForSeconds(5f);
		ChatButton.SetActive(false);
		OpenChatButton.SetActive(true);
	}

	/// <summary>
	/// Keeps the five newest rows, destroying the GameObjects of older ones from the back. The
	/// newest row is then sized to the panel, and the rest are stacked above it.
	/// </summary>
	private void ReedFromList()
	{
		if (ChatTextList.Count == 0)
		{
			return;
		}
		if (ChatTextList.Count > 5)
		{
			for (int num = ChatTextList.Count - 1; num >= 5; num--)
			{
				// Unity's bool conversion skips rows whose objects are already destroyed, but the
				// list entry is removed either way.
				if (ChatTextList[num] && ChatTextList[num].gameObject)
				{
					UnityEngine.Object.Destroy(ChatTextList[num].gameObject);
				}
				ChatTextList.RemoveAt(num);
			}
		}
		if (ChatTextList.Count == 0)
		{
			return;
		}
		float num2 = ChatTextList[0].RealHeight(8);
		float num4;
		// Row height is capped at the panel height. The leftover space becomes the offset for row
		// 1. For a 200 panel and a 60 row, num4 is 140; a 250 row is capped to 200 with offset 0.
		if (num2 > MessPanel.height)
		{
			num2 = MessPanel.height;
			num4 = 0f;
		}
		else
		{
			float num3 = MessPanel.height;
			num4 = num3 - num2;
		}
		ChatTextList[0].LittleAttachPanel(-168f, -46f, num2);
		float height = ChatTextList[0].label.height;
		// NGUI's Wrap returns false when the text does not fit the given height. The height is
		// then forced to 50, and the check runs again, so the child "Label" is shown only if the
		// text still does not fit at 50.
		if (!IsWrap())
		{
			ChatTextList[0].label.height = 50;
		}
		if (!IsWrap())
		{
			ChatTextList[0].label.transform.Find("Label").gameObject.SetActive(true);
		}
		// Only row 1 receives the leftover offset. Every older row attaches directly on top of the
		// row before it.
		for (int i = 1; i < ChatTextList.Count; i++)
		{
			if (i == 1)
			{
				ChatTextList[i].LittleAttachTop(ChatTextList[i - 1], num4);
			}
			else
			{
				ChatTextList[i].LittleAttachTop(ChatTextList[i - 1], 0f);
			}
		}
	}

	/// <summary>
	/// Reads row 0, so the caller must ensure ChatTextList is not empty.
	/// </summary>
	private bool IsWrap()
	{
		string wrapped;
		return ChatTextList[0].label.Wrap(ChatTextList[0].label.text, out wrapped, ChatTextList[0].label.height);
	}

	private void AddMessageToChatting()
	{
	}

	/// <summary>
	/// Every channel except normal (1) and world (4) puts the chat button back to the y recorded in
	/// Start.
	/// </summary>
	private void ShowMessageOutChatting(UILabel[] label, int chatType)
	{
		if (chatType != 1 && chatType != 4)
		{
			ChatButton.transform.localPosition = new Vector3(ChatButton.transform.localPosition.x, OriginY, ChatButton.transform.localPosition.z);
		}
	}

	private void HideMessage()
	{
	}

	public void CountDown(object msg)
	{
	}

	public void RecieveActivityFlag(object msg)
	{
	}

	public void RecieveActivity(object msg)
	{
	}

	/// <summary>
	/// Uses lv 1 and flags 0, so ShowSystemMessage takes only the ones-digit branch. The line goes
	/// to the chat strip, the history and Chat's system list, but not to floating tips.
	/// </summary>
	public void AddSystemMessage(string text)
	{
		Dictionary<object, object> dictionary = new Dictionary<object, object>();
		dictionary["msg"] = text;
		dictionary["lv"] = 1;
		dictionary["flags"] = 0;
		ShowSystemMessage(dictionary);
	}

	/// <summary>
	/// Formats exactly as ShowSystemMessage does, but only queues the result as an activity tip.
	/// </summary>
	public void SystemMessageAdd(object msg)
	{
		Dictionary<object, object> dictionary = (Dictionary<object, object>)msg;
		string text = (string)dictionary["msg"];
		string text2 = text;
		text = ReplaceTag(text);
		text = ChatFontColor.messageColor["其他"] + text + "[-]";
		text = BuildVip(text);
		text = BuildItem(text);
		text = BuildPlayerName(text);
		activityMess.Add(text);
	}

	/// <summary>
	/// The msg, lv and flags keys are required, and lv and flags must be boxed ints. Each test on
	/// lv below picks a separate output. Floating tips receive the raw text2, while every other
	/// output receives the formatted text.
	/// </summary>
	public void ShowSystemMessage(object msg)
	{
		Dictionary<object, object> dictionary = (Dictionary<object, object>)msg;
		string text = (string)dictionary["msg"];
		string text2 = text;
		text = ReplaceTag(text);
		text = ChatFontColor.messageColor["其他"] + text + "[-]";
		text = BuildVip(text);
		text = BuildItem(text);
		text = BuildPlayerName(text);
		int num = (int)dictionary["lv"];
		int num2 = (int)dictionary["flags"];
		// The ones digit of lv is 1 and the ones digit of flags is not 1. The line is queued for
		// the strip even before the map is ready; only the scrolling send waits for initflag 2.
		if (num % 10 == 1 && num2 % 10 != 1)
		{
			if (DisplayMap.mGround != null && DisplayMap.mGround.initflag == 2)
			{
				MsgDispatch.SendMsg(32834, text);
			}
			RecieveMessage.Add(text);
			messageType.Add(6);
			if (AllRecieveMessage.Count > 200 && !isShowChatPanel)
			{
				AllRecieveMessage.RemoveRange(0, AllRecieveMessage.Count - 200);
				AllMessageType.RemoveRange(0, AllMessageType.Count - 200);
			}
			AllRecieveMessage.Add(text);
			AllMessageType.Add(6);
			Chat.AddSystemMsg(text);
		}
		// The tens digit of lv is 1. Flags 4 sends only the scrolling message; any other flags
		// value enqueues and records the line instead.
		if (num % 100 / 10 == 1)
		{
			if (num2 == 4)
			{
				if (DisplayMap.mGround != null && DisplayMap.mGround.initflag == 2)
				{
					MsgDispatch.SendMsg(32834, text);
				}
			}
			else
			{
				RecieveMessage.Add(text);
				messageType.Add(6);
				if (AllRecieveMessage.Count > 200 && !isShowChatPanel)
				{
					AllRecieveMessage.RemoveRange(0, AllRecieveMessage.Count - 200);
					AllMessageType.RemoveRange(0, AllMessageType.Count - 200);
				}
				AllRecieveMessage.Add(text);
				AllMessageType.Add(6);
				Chat.AddSystemMsg(text);
			}
		}
		// The product equals 1.0 only when lv % 1000 is exactly 100. So 100 and 1100 show a
		// floating tip, but 110 does not.
		if (num % 1000 * 0.01 == 1.0 && DisplayMap.mGround != null)
		{
			ShowFloatingTips(text2);
		}
		// Holds only when lv % 100000 is exactly 10000. Flags 10 suppresses the activity tip.
		if (num % 100000 * 0.0001 == 1.0 && num2 != 10)
		{
			activityMess.Add(text);
		}
		if (num == 999 && num2 == 0 && DisplayMap.mGround != null)
		{
			ShowFloatingTips(text2);
		}
		// Lv 20 with flags 1 to 3 is kept as local mail. When the list has reached
		// mMaxWarEmailNum, the oldest entries are dropped before the new "0#" entry is added.
		if (num == 20 && (num2 == 1 || num2 == 2 || num2 == 3))
		{
			if (UIMsgReceive.mLocalEmail.Count > 0 && UIMsgReceive.mLocalEmail.Count >= Global.mInterClient.mMaxWarEmailNum)
			{
				UIMsgReceive.mLocalEmail.RemoveAt(0);
				for (int i = 0; i < UIMsgReceive.mLocalEmail.Count; i++)
				{
					if (i <= UIMsgReceive.mLocalEmail.Count - Global.mInterClient.mMaxWarEmailNum)
					{
						UIMsgReceive.mLocalEmail.RemoveAt(i);
					}
				}
			}
			UIMsgReceive.mLocalEmail.Add("0#" + text);
			string text3 = string.Empty;
			for (int j = 0; j < UIMsgReceive.mLocalEmail.Count; j++)
			{
				// Entries are joined with "@" separators, and the whole list is rewritten to a
				// per-character file under SavePath.
				text3 = text3 + UIMsgReceive.mLocalEmail[j] + "@";
			}
			string file = InterSource.StaticData.SavePath + "/cache/data/email/" + Global.mInterClient.mMainCharacter.mName + ".txt";
			Global.WriteBytes(file, Encoding.UTF8.GetBytes(text3.ToCharArray(), 0, text3.Length));
			// Flags 1 stores the mail without raising the unread counter.
			if (num2 != 1)
			{
				EmailController.mEmailNum++;
			}
		}
	}

	/// <summary>
	/// Turns each "##name:digit##" marker into an item link colored by the digit. "##Sword:3##"
	/// becomes "[url=event:local_tipitm_Sword][f100ff]Sword[-][/url]". The name cannot contain '#'
	/// or line-break and tab characters.
	/// </summary>
	private string BuildItem(string mess)
	{
		if (!mess.Contains("##"))
		{
			return mess;
		}
		Regex regex = new Regex("##[^#\\n\\t\\r\\v]+?:\\d##");
		MatchCollection matchCollection = regex.Matches(mess);
		foreach (Match item in matchCollection)
		{
			string value = item.Value;
			value = value.Substring(2, value.Length - 4);
			string[] array = value.Split(':');
			string itemName = array[0];
			int result;
			int.TryParse(array[1], out result);
			string text = buildItemColor(result);
			string newValue = "[url=event:local_tipitm_" + itemName + "]" + text + itemName + "[-][/url]";
			mess = mess.Replace(item.Value, newValue);
		}
		return mess;
	}

	/// <summary>
	/// When the text contains the four-character welcome phrase and Global.ReplaceWelcomeName is
	/// set, every occurrence of the text after the first four characters is replaced with the
	/// product name and a dot. The global flag then clears, so this happens once. Afterwards [vrl
	/// tags are rewritten to [url.
	/// </summary>
	public string ReplaceTag(string mess)
	{
		StringBuilder stringBuilder = new StringBuilder(mess);
		if (mess.Contains("欢迎来到") && Global.ReplaceWelcomeName)
		{
			string oldValue = mess.Substring(4, mess.Length - 4);
			stringBuilder.Replace(oldValue, UnityEngine.Application.productName + ".");
			Global.ReplaceWelcomeName = false;
		}
		stringBuilder.Replace("[/vrl]", "[/url]").Replace("[vrl", "[url");
		mess = stringBuilder.ToString();
		return mess;
	}

	/// <summary>
	/// Acts only on texts with the local_vip anchor. It drops everything from the last "&lt;a"
	/// onward, then appends a closing "[-]" for VIP characters, or a VIP link followed by "[-]" for
	/// everyone else.
	/// </summary>
	private string BuildVip(string mess)
	{
		if (!mess.Contains("<a href='event:local_vip'>"))
		{
			return mess;
		}
		StringBuilder stringBuilder = new StringBuilder();
		int num = mess.LastIndexOf("<a");
		if (num >= 0)
		{
			stringBuilder.Append(mess.Remove(num));
		}
		else
		{
			return mess;
		}
		int mVip = Global.mInterClient.mMainCharacter.mVip;
		if (mVip > 0)
		{
			stringBuilder.Append("[-]");
			return stringBuilder.ToString();
		}
		stringBuilder.Append("[url=event:local_vip]");
		stringBuilder.Append("[我要成为VIP]");
		stringBuilder.Append("[/url]");
		stringBuilder.Append("[-]");
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Shows a system message after a 0.1 second delay when run as a coroutine.
	/// </summary>
	private IEnumerator GetData(object msg)
	{
		yield return new WaitForSeconds(0.1f);
		ShowSystemMessage(msg);
	}

	/// <summary>
	/// The dictionary needs msg, vipflag and name, and may also hold target. A missing vipflag
	/// throws KeyNotFoundException, and an unparsable value counts as VIP 0. The item filter, name
	/// links and tag rewrite are applied before the sender prefix is built.
	/// </summary>
	public void FreshRecieveMessage(int type, object msg)
	{
		if (msg == null)
		{
			return;
		}
		Dictionary<object, object> dictionary = (Dictionary<object, object>)msg;
		dictionary["msg"] = ItmeFilter(dictionary["msg"] as string);
		dictionary["msg"] = BuildPlayerName(dictionary["msg"] as string);
		string text = dictionary["msg"].ToString();
		text = ReplaceTag(text);
		int result;
		int.TryParse(dictionary["vipflag"].ToString(), out result);
		string text2 = null;
		if (dictionary.ContainsKey("target"))
		{
			text2 = (string)dictionary["target"];
		}
		StringBuilder stringBuilder = new StringBuilder();
		string text3 = (string)dictionary["name"];
		// A private message with a target is the sender-side form, naming the target as a
		// clickable link.
		if (type == 0 && !string.IsNullOrEmpty(text2))
		{
			stringBuilder.Append(ChatFontColor.messageColor["其他"]);
			stringBuilder.Append("你对");
			stringBuilder.Append("[url=event:local_name_");
			stringBuilder.Append(text2);
			stringBuilder.Append("]");
			stringBuilder.Append(ChatFontColor.messageColor["玩家"]);
			stringBuilder.Append(Global.ChangeAreaNumber(text2));
			stringBuilder.Append("[-][/url]");
			stringBuilder.Append("说：");
			stringBuilder.Append(text);
			stringBuilder.Append("[-]");
		}
		else
		{
			stringBuilder.Append(ChatFontColor.messageColor["其他"]);
			stringBuilder.Append("[url=event:local_name_" + text3 + "]");
			stringBuilder.Append(ChatFontColor.messageColor["玩家"]);
			stringBuilder.Append(Global.ChangeAreaNumber(text3));
			stringBuilder.Append("[-]");
			stringBuilder.Append("[/url]");
			if (result > 0)
			{
				stringBuilder.Append(ChatFontColor.messageColor["VIP"]);
				stringBuilder.Append("[VIP");
				stringBuilder.Append(result);
				stringBuilder.Append("]");
				stringBuilder.Append("[-]");
			}
			// Private lines use the incoming phrase. Guild lines (3) get a colon only when the
			// sender name is non-empty, and all other channels always get one.
			if (type == 0)
			{
				stringBuilder.Append("对你说：");
			}
			else if (type != 3)
			{
				stringBuilder.Append("：");
			}
			else if (!string.IsNullOrEmpty(text3))
			{
				stringBuilder.Append("：");
			}
			stringBuilder.Append(text);
			stringBuilder.Append("[-]");
		}
		if (AllRecieveMessage.Count > 200 && !isShowChatPanel)
		{
			AllRecieveMessage.RemoveRange(0, AllRecieveMessage.Count - 200);
			AllMessageType.RemoveRange(0, AllMessageType.Count - 200);
		}
		string text4 = stringBuilder.ToString();
		AllRecieveMessage.Add(text4);
		AllMessageType.Add(type);
		// The line is also handed to Chat's per-channel store, alongside this class's history.
		Chat.AddQitaMsg(type, text4);
		RecieveMessage.Add(text4);
		messageType.Add(type);
		// Horn lines also go to the trumpet banner with the filtered raw msg and wait in the queue
		// for Update. Other channels call AddChatMessage at once, which shows the oldest queued
		// line, not necessarily this one.
		if (type == 5)
		{
			if (dictionary.ContainsKey("vipflag"))
			{
				if (result > 0)
				{
					trumpet.AddMessage(ChatFontColor.messageColor["玩家"] + "[" + text3 + "][-]：", dictionary["msg"] as string, true);
				}
				else
				{
					trumpet.AddMessage(ChatFontColor.messageColor["玩家"] + "[" + text3 + "][-]：", dictionary["msg"] as string, false);
				}
			}
		}
		else
		{
			AddChatMessage(RecieveMessage[0]);
		}
	}

	/// <summary>
	/// Needs an item link at an index above 0 and a "##digits,nonspace##" block. The link's third
	/// '_' part is a comma list: field 0 is the display name and field 16 is the quality. The text
	/// is rebuilt as: the part before the block, the link with its colored name, the rest after the
	/// link, then the text between the block and the link. Any exception is logged and the original
	/// message is returned.
	/// </summary>
	public static string ItmeFilter(string message)
	{
		if (message != null)
		{
			try
			{
				int num = message.IndexOf("[url=event:local_tipitm_");
				if (num <= 0)
				{
					return message;
				}
				Regex regex = new Regex("##\\d+,\\S+##");
				Match match = regex.Match(message);
				if (match.Success && num > 0)
				{
					string text = message.Substring(num, message.IndexOf(']', num) - num);
					string[] array = text.Split('_');
					string text2 = array[2].Split(',')[0];
					string value = array[2].Split(',')[16];
					int result;
					if (int.TryParse(value, out result))
					{
						string text3 = buildItemColor(result);
						text2 = text3 + "[" + text2 + "][-]";
					}
					StringBuilder stringBuilder = new StringBuilder();
					stringBuilder.Append(message.Substring(0, match.Index));
					stringBuilder.Append(text);
					stringBuilder.Append("]");
					stringBuilder.Append(text2);
					stringBuilder.Append("[/url]");
					stringBuilder.Append(message.Substring(message.IndexOf(text + "]")).Replace(text + "]", string.Empty));
					stringBuilder.Append(message.Substring(match.Index, num - match.Index).Replace(match.Value, string.Empty));
					return stringBuilder.ToString();
				}
			}
			catch (Exception ex)
			{
				Debug.Log(ex.StackTrace);
			}
		}
		return message;
	}

	/// <summary>
	/// Qualities 1 to 5 get their own color, and any other value gives white.
	/// </summary>
	private static string buildItemColor(int q)
	{
		string result = "[ffffff]";
		switch (q)
		{
		case 1:
			result = "[00ff00]";
			break;
		case 2:
			result = "[00b1ff]";
			break;
		case 3:
			result = "[f100ff]";
			break;
		case 4:
			result = "[ff0000]";
			break;
		case 5:
			result = "[ff8400]";
			break;
		}
		return result;
	}

	/// <summary>
	/// Cancels any pending check and schedules a new one 0.1 seconds later. Several calls within
	/// that window lead to a single CheckNum, which hides TipPanel once it has no children left.
	/// </summary>
	public void CheckTipsNum()
	{
		CancelInvoke("CheckNum");
		Invoke("CheckNum", 0.1f);
	}

	private void CheckNum()
	{
		if (TipPanel.gameObject.activeSelf && TipPanel.transform.childCount == 0)
		{
			TipPanel.gameObject.SetActive(false);
		}
	}

	private void moveOver(TipsLabel li)
	{
	}

	private void moveOver2(TipsLabel li)
	{
	}

	public void Showaa(object msg)
	{
	}

	/// <summary>
	/// Types 1 and 2 produce tips. A positive change reads as a gain. Zero or negative reads as a
	/// loss showing the negated value, so 0 shows "x0". Any other type leaves the message null, and
	/// no tip is shown.
	/// </summary>
	public void GetRebornOrRoundMessage(Stream stream)
	{
		Msg_S_C_ResUpdate msg_S_C_ResUpdate = Global.ProtoDeserialize<Msg_S_C_ResUpdate>(stream);
		MessageTip messageTip = new MessageTip();
		int nType = msg_S_C_ResUpdate.nType;
		long nCurVal = msg_S_C_ResUpdate.nCurVal;
		long nChangeVal = msg_S_C_ResUpdate.nChangeVal;
		int nReason = msg_S_C_ResUpdate.nReason;
		switch (nType)
		{
		case 1:
			if (nChangeVal > 0)
			{
				messageTip.mMessage = "获得转生修为x" + nChangeVal;
				messageTip.mType = MessageTip.MessageType.Get;
			}
			else
			{
				messageTip.mMessage = "消耗转生修为x" + -nChangeVal;
				messageTip.mType = MessageTip.MessageType.Lose;
			}
			break;
		case 2:
			if (nChangeVal > 0)
			{
				messageTip.mMessage = "获得轮回修为x" + nChangeVal;
				messageTip.mType = MessageTip.MessageType.Get;
			}
			else
			{
				messageTip.mMessage = "消耗轮回修为x" + -nChangeVal;
				messageTip.mType = MessageTip.MessageType.Lose;
			}
			break;
		}
		if (!string.IsNullOrEmpty(messageTip.mMessage))
		{
			ShowFloatingTips(messageTip);
		}
	}

	/// <summary>
	/// Only the first nonzero change is shown, checked in the order gm, gmb, vc, vcb. With gm 0,
	/// gmb -5 and vc 10, only the gmb loss of 5 appears. gm_change must be a boxed long and the
	/// rest boxed ints, or the cast throws.
	/// </summary>
	public void GetMoneyMessage(object msg)
	{
		Dictionary<object, object> dictionary = (Dictionary<object, object>)msg;
		long num = (long)dictionary["gm_change"];
		int num2 = (int)dictionary["vc_change"];
		int num3 = (int)dictionary["gmb_change"];
		int num4 = (int)dictionary["vcb_change"];
		MessageTip messageTip = new MessageTip();
		if (num > 0)
		{
			messageTip.mMessage = "获得金币x" + num;
			messageTip.mType = MessageTip.MessageType.Get;
		}
		else if (num < 0)
		{
			messageTip.mMessage = "花费金币x" + -num;
			messageTip.mType = MessageTip.MessageType.Lose;
		}
		else if (num3 > 0)
		{
			messageTip.mMessage = "获得绑定金币x" + num3;
			messageTip.mType = MessageTip.MessageType.Get;
		}
		else if (num3 < 0)
		{
			messageTip.mMessage = "花费绑定金币x" + -num3;
			messageTip.mType = MessageTip.MessageType.Lose;
		}
		else if (num2 > 0)
		{
			messageTip.mMessage = "获得元宝x" + num2;
			messageTip.mType = MessageTip.MessageType.Get;
		}
		else if (num2 < 0)
		{
			messageTip.mMessage = "花费元宝x" + -num2;
			messageTip.mType = MessageTip.MessageType.Lose;
		}
		else if (num4 > 0)
		{
			messageTip.mMessage = "获得绑定元宝x" + num4;
			messageTip.mType = MessageTip.MessageType.Get;
		}
		else if (num4 < 0)
		{
			messageTip.mMessage = "花费绑定元宝x" + -num4;
			messageTip.mType = MessageTip.MessageType.Lose;
		}
		if (!string.IsNullOrEmpty(messageTip.mMessage))
		{
			ShowFloatingTips(messageTip);
		}
	}

	/// <summary>
	/// A name outside the three cases leaves mMessage null, and the tip is still passed on.
	/// </summary>
	public void GetNewFunctionItemMessage(string name)
	{
		MessageTip messageTip = new MessageTip();
		messageTip.mType = MessageTip.MessageType.Get;
		switch (name)
		{
		case "翅膀":
			messageTip.mMessage = "获得破魔之翼";
			break;
		case "勋章":
			messageTip.mMessage = "获得一级荣誉勋章";
			break;
		case "坐骑":
			messageTip.mMessage = "获得军马";
			break;
		}
		ShowFloatingTips(messageTip);
	}

	private void GetInnerPowerMessage(object msg)
	{
		Dictionary<object, object> dictionary = msg as Dictionary<object, object>;
		if (dictionary.ContainsKey("exp") && dictionary.ContainsKey("src"))
		{
			// Equals compares against a boxed int, so a src of 100 stored as a long would not
			// match. A match goes to the kill-gain lane; anything else shows a normal gain tip.
			if (dictionary["src"].Equals(100))
			{
				ShowFloatingTips("内功 +" + dictionary["exp"].ToString(), MessageTip.MessageType.KillGain);
				return;
			}
			ShowFloatingTips("获得内功x" + dictionary["exp"].ToString(), MessageTip.MessageType.Get);
		}
	}

	/// <summary>
	/// While isCancelTrans is set, the message is dropped and the flag is cleared 0.5 seconds
	/// later. Otherwise, with both item tables locked, each bag item at the message's position is
	/// looked up, provided show_flags is at least 1.
	/// </summary>
	public void GetEquipMessage(object msg)
	{
		if (isCancelTrans)
		{
			Invoke("SetCancelTrans", 0.5f);
			return;
		}
		Dictionary<string, int> imsg = (Dictionary<string, int>)msg;
		int num = imsg["position"];
		int num2 = imsg["show_flags"];
		lock (Global.mInterClient.mMainCharacter.mItems)
		{
			lock (Global.mInterClient.mItemDesp2)
			{
				foreach (object value in Global.mInterClient.mMainCharacter.mItems.Values)
				{
					InterItem interItem = (InterItem)value;
					if (interItem.mPosition != num || num2 < 1)
					{
						continue;
					}
					// A missing description is only logged; the lookup still runs for that type.
					if (!Global.mInterClient.mItemDesp2.ContainsKey(interItem.mTypeID))
					{
						Debug.Log(interItem.mTypeID.ToString());
					}
					ItemChangeParam changeParam = default(ItemChangeParam);
					changeParam.it = interItem;
					changeParam.imsg = imsg;
					EquipUtil.GetDesp(interItem.mTypeID, ShowEquipCanEquipTips, changeParam);
				}
			}
		}
	}

	/// <summary>
	/// Shows a gain tip with show_flags as the count and posts the item definition with that count.
	/// It then decides whether the item enters ItemList.
	/// </summary>
	private void ShowEquipCanEquipTips(InterItemDef itemDef, object param)
	{
		ItemChangeParam itemChangeParam = (ItemChangeParam)param;
		InterItem it = itemChangeParam.it;
		MessageTip messageTip = new MessageTip();
		messageTip.mType = MessageTip.MessageType.Get;
		int num = itemChangeParam.imsg["show_flags"];
		messageTip.mMessage = "获得" + Global.mInterClient.mItemDesp2[it.mTypeID].mName + "x" + num;
		ShowFloatingTips(messageTip);
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		dictionary.Add("item", itemDef);
		dictionary.Add("num", num);
		MsgDispatch.SendMsg(33060, dictionary);
		// Qualifies if it is auto-use goods, or if all of these hold: an equipment-like type
		// (including ids where id / 10000 == 12, such as 120005), enough level, a need type
		// matching the main job, SQCtrl's job or 0, a position in [0, 75), duration above 0, and
		// character level below 80.
		if (((InterItemDef.IsEquipment(it.mTypeID) || InterItemDef.IsWingEquip(it.mTypeID) || it.mTypeID / 10000 == 12 || InterItemDef.IsfashionCloth(it.mTypeID) || InterItemDef.IsfashionWeapon(it.mTypeID) || InterItemDef.IsSkillBook(it.mTypeID)) && EquipUtil.IsEnoughLevelToEquip(Global.mInterClient.mItemDesp2[it.mTypeID]) && (Global.mInterClient.mItemDesp2[it.mTypeID].mNeedType == Global.mInterClient.mMainCharacter.mJob || Global.mInterClient.mItemDesp2[it.mTypeID].mNeedType == SQCtrl.Instance.nJob || Global.mInterClient.mItemDesp2[it.mTypeID].mNeedType == 0) && it.mPosition >= 0 && it.mPosition < 75 && it.mDuration > 0 && Global.mInterClient.mMainCharacter.mLevel < 80) || InterItemDef.IsAutoUseGoods(it.mTypeID))
		{
			if (!ItemList.ContainsKey(it.mPosition))
			{
				ItemList.Add(it.mPosition, it.mTypeID);
			}
			else
			{
				ItemList[it.mPosition] = it.mTypeID;
			}
			ShowItemChangePanel();
		}
	}

	/// <summary>
	/// Multiple is divided by 1000 using integer division, so 1500 gives 1 and 999 gives 0, which
	/// shows an amount of 0. Tips show change * multiple, only when the map is ready and the change
	/// is positive. An id equal to SQCtrl.Instance.nID switches the label text.
	/// </summary>
	public void RecieveEXPMessage(object msg)
	{
		Dictionary<object, object> dictionary = (Dictionary<object, object>)msg;
		int num = (int)dictionary["ExperienceChangeValue"];
		int num2 = (int)dictionary["Multiple"];
		int num3 = (int)dictionary["src"];
		int num4 = (int)dictionary["id"];
		num2 /= 1000;
		if (DisplayMap.mTarget != null && DisplayMap.mGround != null && DisplayMap.mGround.initflag == 2 && num > 0)
		{
			DisplayMap.mTarget.Add_Exp(num, num2);
			string text = "经验 +";
			if (num3 == 100)
			{
				if (num4 == SQCtrl.Instance.nID)
				{
					text = "神将经验 +";
				}
				ShowFloatingTips(text + num * num2, MessageTip.MessageType.KillGain);
			}
			else
			{
				text = "获得经验x";
				if (num4 == SQCtrl.Instance.nID)
				{
					text = "神将获得经验x";
				}
				ShowFloatingTips(text + num * num2, MessageTip.MessageType.Get);
			}
		}
	}

	/// <summary>
	/// Only skills with skill_isactive 0 are queued, and only once the map is ready.
	/// </summary>
	public void GetSkillActive(object msg)
	{
		Dictionary<object, object> dictionary = (Dictionary<object, object>)msg;
		int item = (int)dictionary["skill_type"];
		int num = (int)dictionary["skill_isactive"];
		if (num == 0 && DisplayMap.mGround != null && DisplayMap.mGround.initflag == 2)
		{
			SkillTips.Add(item);
		}
	}

	private void SetCancelTrans()
	{
		isCancelTrans = false;
	}

	/// <summary>
	/// Waits 0.1 seconds, then rechecks the item at Pos under both locks. In order it tries: a
	/// power check for the main character, the same check for SQCtrl, a skill book whose skill is
	/// not yet learned, then auto-use goods. The first match sends the tip and leaves isChangItem
	/// set.
	/// </summary>
	private IEnumerator ShowChangItemTip(int Pos)
	{
		yield return new WaitForSeconds(0.1f);
		lock (Global.mInterClient.mMainCharacter.mItems)
		{
			lock (Global.mInterClient.mItemDesp2)
			{
				bool flag = false;
				if (Global.mInterClient.mMainCharacter.mItems.ContainsKey(Pos))
				{
					InterItem interItem = (InterItem)Global.mInterClient.mMainCharacter.mItems[Pos];
					if (interItem.mPosition >= 0 && interItem.mPosition < 75 && (interItem.mDuration > 0 || InterItemDef.IsAutoUseGoods(interItem.mTypeID)))
					{
						// isNoneEquip lets the main-character branch pass even when the power
						// check is not 1, but JudgeLevel must still pass.
						if ((ItemUtil.CheckItemPower(interItem) == 1 || isNoneEquip) && JudgeLevel(interItem))
						{
							isNoneEquip = false;
							MsgDispatch.SendMsg(32830, new ChangItemTips.ChangeItemTipMsg
							{
								pos = Pos,
								typeID = interItem.mTypeID,
								isSJ = false
							});
							flag = true;
						}
						else if (ItemUtil.CheckItemPower(interItem, true) == 1 && SQCtrl.Instance.GetHaveSJ)
						{
							if (JudgeLevel(interItem, true))
							{
								isNoneEquip = false;
								MsgDispatch.SendMsg(32830, new ChangItemTips.ChangeItemTipMsg
								{
									pos = Pos,
									typeID = interItem.mTypeID,
									isSJ = true
								});
								flag = true;
							}
						}
						else if (InterItemDef.IsSkillBook(interItem.mTypeID))
						{
							// A skill book with no mapping looks up key -1 in mSkills.
							int key = -1;
							if (SkillParam.skillItem2SkillID.ContainsKey(interItem.mTypeID))
							{
								key = SkillParam.skillItem2SkillID[interItem.mTypeID];
							}
							if (!Global.mInterClient.mMainCharacter.mSkills.ContainsKey(key))
							{
								isNoneEquip = false;
								MsgDispatch.SendMsg(32830, new ChangItemTips.ChangeItemTipMsg
								{
									pos = Pos,
									typeID = interItem.mTypeID,
									isSJ = false
								});
								flag = true;
							}
						}
						else if (InterItemDef.IsAutoUseGoods(interItem.mTypeID))
						{
							isNoneEquip = false;
							MsgDispatch.SendMsg(32830, new ChangItemTips.ChangeItemTipMsg
							{
								pos = Pos,
								typeID = interItem.mTypeID,
								isSJ = false
							});
							flag = true;
						}
					}
				}
				// Nothing matched: the gate is released, Pos is removed, and ShowItemChangePanel
				// moves on to the next key. A shown tip leaves Pos in ItemList.
				if (!flag)
				{
					isChangItem = false;
					if (ItemList.ContainsKey(Pos))
					{
						ItemList.Remove(Pos);
					}
					ShowItemChangePanel();
				}
			}
		}
	}

	/// <summary>
	/// Fails when the item does not fit the chosen character's job, gender or level. It also fails
	/// when another item in positions [0, 75) of the same item type, with compatible job and
	/// gender, needs a higher level. A candidate needing 40 loses to one needing 50.
	/// </summary>
	private bool JudgeLevel(InterItem it, bool isSJ = false)
	{
		if (ItSamePlayerJob(it, isSJ) || ItSamePlayerGender(it, isSJ) || ItemLevelCom(it, isSJ))
		{
			return false;
		}
		foreach (InterItem value in Global.mInterClient.mMainCharacter.mItems.Values)
		{
			if (value.mPosition >= 0 && value.mPosition < 75 && it.mPosition != value.mPosition && ItemSameType(value, it) && ItemSameJob(value, it, isSJ) && ItemSameGender(value, it, isSJ) && ItemLevelCom(value, it))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Despite the name, returns true on a mismatch: the need type is neither 0 nor the character's
	/// job.
	/// </summary>
	private bool ItSamePlayerJob(InterItem it, bool isSJ)
	{
		int mNeedType = Global.mInterClient.mItemDesp2[it.mTypeID].mNeedType;
		if (isSJ)
		{
			int nJob = SQCtrl.Instance.nJob;
			return mNeedType != nJob && mNeedType != 0;
		}
		int mJob = Global.mInterClient.mMainCharacter.mJob;
		return mNeedType != mJob && mNeedType != 0;
	}

	/// <summary>
	/// Returns true on a mismatch: the gender value is neither 0 nor the character's gender.
	/// </summary>
	private bool ItSamePlayerGender(InterItem it, bool isSJ)
	{
		int num = JudgeGender(it);
		if (isSJ)
		{
			int nGender = SQCtrl.Instance.nGender;
			return num != nGender && num != 0;
		}
		int mGender = Global.mInterClient.mMainCharacter.mGender;
		return num != mGender && num != 0;
	}

	/// <summary>
	/// True when the required level is above the character's level.
	/// </summary>
	private bool ItemLevelCom(InterItem it, bool isSJ)
	{
		int mNeedParam = Global.mInterClient.mItemDesp2[it.mTypeID].mNeedParam;
		if (isSJ)
		{
			return mNeedParam > SQCtrl.Instance.nLevel;
		}
		return mNeedParam > Global.mInterClient.mMainCharacter.mLevel;
	}

	private bool ItemSameType(InterItem item1, InterItem item2)
	{
		return Global.mInterClient.mItemDesp2[item1.mTypeID].mItemType == Global.mInterClient.mItemDesp2[item2.mTypeID].mItemType;
	}

	/// <summary>
	/// True when item1 has the same need type as item2, has no job restriction, or fits the
	/// character.
	/// </summary>
	private bool ItemSameJob(InterItem item1, InterItem item2, bool isSJ)
	{
		int mNeedType = Global.mInterClient.mItemDesp2[item1.mTypeID].mNeedType;
		int mNeedType2 = Global.mInterClient.mItemDesp2[item2.mTypeID].mNeedType;
		int num = isSJ ? SQCtrl.Instance.nJob : Global.mInterClient.mMainCharacter.mJob;
		return mNeedType == mNeedType2 || mNeedType == 0 || mNeedType == num;
	}

	private bool ItemSameGender(InterItem item1, InterItem item2, bool isSJ)
	{
		int num = JudgeGender(item1);
		int num2 = JudgeGender(item2);
		int num3 = isSJ ? SQCtrl.Instance.nGender : Global.mInterClient.mMainCharacter.mGender;
		// Same rule as ItemSameJob, applied to the values from JudgeGender.
		return num == num2 || num == 0 || num == num3;
	}

	private bool ItemLevelCom(InterItem item1, InterItem item2)
	{
		int mNeedParam = Global.mInterClient.mItemDesp2[item1.mTypeID].mNeedParam;
		int mNeedParam2 = Global.mInterClient.mItemDesp2[item2.mTypeID].mNeedParam;
		// True when item1 needs a higher level than item2.
		return mNeedParam > mNeedParam2;
	}

	/// <summary>
	/// Only cloth items carry a gender value. Resource id 1 to 999 gives 200 and above 1000 gives
	/// 201; 0, exactly 1000, or any non-cloth item gives 0. These values are compared against the
	/// character's gender.
	/// </summary>
	private int JudgeGender(InterItem item)
	{
		int mResourceID = Global.mInterClient.mItemDesp2[item.mTypeID].mResourceID;
		if (InterItemDef.IsCloth(item.mTypeID))
		{
			if (mResourceID < 1000 && mResourceID != 0)
			{
				return 200;
			}
			if (mResourceID > 1000)
			{
				return 201;
			}
			return 0;
		}
		return 0;
	}

	private void ckzb_Click()
	{
		CloseButtonPanel();
	}

	private void jwhy_Click()
	{
		// Posts the name stored by ClickName, then closes the panel, which also clears that name.
		MsgDispatch.SendMsg(32804, NameStr);
		CloseButtonPanel();
	}

	private void siliao_Click()
	{
		CloseButtonPanel();
	}

	private void yqzd_Click()
	{
		// Refuses the player's own name with an alert and keeps the panel open; any other name is
		// posted and the panel closes.
		if (NameStr == Global.mInterClient.mMainCharacter.mName)
		{
			Global.Alert("不能邀请自己组队！");
		}
		else
		{
			MsgDispatch.SendMsg(32800, NameStr);
			CloseButtonPanel();
		}
	}

	public void ChatClick()
	{
		object param = new FullShieldWindowMsg("聊天", null);
		UIManager.GetInstance().Open("afmenu", param);
	}

	/// <summary>
	/// Resets the queues, history, rows, floating tips, activity tips and voice state, including
	/// the static VoiceDic shared by every instance.
	/// </summary>
	public void Clear()
	{
		AllRecieveMessage.Clear();
		AllMessageType.Clear();
		RecieveMessage.Clear();
		messageType.Clear();
		ItemList.Clear();
		ClearChatText();
		m_normalFloatingTips.Clear();
		m_killGainFloatingTips.Clear();
		activityMess.Clear();
		isShowingActTip = false;
		AutoVoiceList.Clear();
		VoiceDic.Clear();
		VoiceTypeList.Clear();
		Global.saveLastChatMsg = string.Empty;
	}

	/// <summary>
	/// Destroys every row object under MessPanel and empties the list, so the list and the scene
	/// stay matched.
	/// </summary>
	private void ClearChatText()
	{
		NGUITools.DestroyChildren(MessPanel.transform);
		ChatTextList.Clear();
	}

	private void OnMapEnter(object param)
	{
		m_killGainFloatingTips.Clear();
	}

	public void ClearItemPoition()
	{
		isChangItem = false;
	}

	private void ButtonSound()
	{
		Global.OpenCloseSound();
	}

	/// <summary>
	/// Records the clicked row's position for ClickName's popup before handing the link to xdata.
	/// </summary>
	public void HadleLink(string link, ChatText sender)
	{
		ShowItemPos = sender.transform.position;
		if (link != null && xdata != null)
		{
			xdata.GotoTheTarget(link);
		}
	}

	public UIAtlas GetFaceAtlas()
	{
		return faceAtlas;
	}

	public UIAtlas GetPublic3Atlas()
	{
		return public3Atlas;
	}

	public void PlayVoice(string voiceID)
	{
	}

	public void StopVoice()
	{
	}

	/// <summary>
	/// Replaces the first [name]X[/name] with a colored name link, then recurses until no pair is
	/// left. "a[name]Bob[/name]b" becomes "a[url=event:local_name_Bob]…[Bob][-][/url]b". A missing
	/// or earlier [/name] gives num2 &lt; num, which stops the recursion. The 6 and 7 are the
	/// lengths of the two tags.
	/// </summary>
	private string BuildPlayerName(string mess)
	{
		int num = mess.IndexOf("[name]");
		if (num < 0)
		{
			return mess;
		}
		int num2 = mess.IndexOf("[/name]");
		if (num2 < num)
		{
			return mess;
		}
		string text = mess.Substring(num + 6, num2 - num - 6);
		mess = mess.Substring(0, num) + "[url=event:local_name_" + text + "]" + ChatFontColor.messageColor["玩家"] + "[" + text + "][-][/url]" + mess.Substring(num2 + 7);
		return BuildPlayerName(mess);
	}

	/// <summary>
	/// The parameter has the form "flag_name", and int.Parse throws if the flag is not numeric.
	/// Flag 1 with a listed window name puts TipPanel at sorting order -1; flag 1 with any other
	/// name changes nothing, and any other flag restores 0.
	/// </summary>
	public void ReduceHierarchy(object param)
	{
		if (param == null)
		{
			return;
		}
		string[] array = ((string)param).Split('_');
		if (int.Parse(array[0]) == 1)
		{
			if (array.Length < 2)
			{
				return;
			}
			switch (array[1])
			{
			case "寻宝":
			case "神器":
			case "限时活动":
			case "BOSS":
			case "技能":
			case "战力榜":
			case "设置":
			case "公会列表":
				TipPanel.sortingOrder = -1;
				break;
			}
		}
		else
		{
			TipPanel.sortingOrder = 0;
		}
	}

	private void OnNotceTip(object param)
	{
	}

	/// <summary>
	/// Wraps the text in a MessageTip of the given type, which defaults to System.
	/// </summary>
	private void ShowFloatingTips(string message, MessageTip.MessageType type = MessageTip.MessageType.System)
	{
		MessageTip messageTip = new MessageTip();
		messageTip.mMessage = message;
		messageTip.mType = type;
		if (type == MessageTip.MessageType.KillGain)
		{
			m_killGainFloatingTips.Show(messageTip);
		}
		else
		{
			m_normalFloatingTips.Show(messageTip);
		}
	}

	private void ShowFloatingTips(MessageTip msg)
	{
		if (msg.mType == MessageTip.MessageType.KillGain)
		{
			m_killGainFloatingTips.Show(msg);
		}
		else
		{
			m_normalFloatingTips.Show(msg);
		}
	}
}

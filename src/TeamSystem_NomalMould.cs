/*
 * Lists nearby teams, nearby players, friends or guild members for team-up, chosen by a type from
 * 1 to 4. Show stores the type and the server reply stream. DataInit then deserializes the stream
 * into NearGroupDtatas (type 1) or NormalDatas (types 2 to 4) and sets ISHave, and Init writes the
 * column headers and either fills rows or shows a tip. Rows are pooled: CreateItem only ever adds
 * rows, and each filler reuses them by index and hides the rest. Clicking a row selects it,
 * records the target's name and group id, and opens the shared menu panel, whose choice comes back
 * through Requestor.
 */
using AFEngine;
using GroupMsg;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class TeamSystem_NomalMould : CustomBehavior
{
	public UILabel FristLabel;

	public UILabel SecondLabel;

	public UILabel ThreeLabel;

	public UILabel FourLabel;

	public UILabel FiveLabel;

	public UILabel TipLabel;

	public GameObject Title;

	public GameObject[] others;

	public Transform Gird;

	public UIScrollView scrollview;

	public GameObject ItemPrefab;

	public TeamSystem_MenuPanel menupanel;

	/// <summary>
	/// 1 means near teams, 2 near players, 3 friends and 4 guild members. For any other value,
	/// DataInit and Init do nothing beyond resetting the selection.
	/// </summary>
	private int type;

	/// <summary>
	/// Index into items of the highlighted row, or -1 when no row is highlighted.
	/// </summary>
	private int CurSelectItemIndex;

	/// <summary>
	/// Grows to the longest list shown so far and never shrinks. Rows past the current data are
	/// hidden, not destroyed.
	/// </summary>
	private List<TeamSystem_NomalMould.ItemStruct> items = new List<TeamSystem_NomalMould.ItemStruct>();

	private string SelectName;

	private int SelectGroupID;

	/// <summary>
	/// Cleared when the stream is null or the list is empty, in which case Init shows the tip label
	/// instead of rows.
	/// </summary>
	private bool ISHave = true;

	private Stream streamtemp;

	/// <summary>
	/// Filled only for type 1; types 2 to 4 use NormalDatas.
	/// </summary>
	private sGroupNearGroupInfo[] NearGroupDtatas;

	private sGroupCommonInfo[] NormalDatas;

	public void Show(TeamSystemPanel teamsysteampanel, int type, Stream streamtemp)
	{
		if (this.scrollview == null)
		{
			// Falls back to the scroll view on the grid's parent when none was assigned.
			this.scrollview = this.Gird.parent.GetComponent<UIScrollView>();
		}
		this.type = type;
		this.streamtemp = streamtemp;
		base.gameObject.SetActive(true);
		for (int i = 0; i < this.others.Length; i++)
		{
			this.others[i].SetActive(true);
		}
		this.Title.SetActive(true);
		// Lets the owning panel hide this view through its HideDel callback.
		teamsysteampanel.HideDel = new TeamSystemPanel.voiddel(this.hide);
		// Clears the highlight left from the last showing; the count check keeps the index inside
		// the rows.
		if (this.CurSelectItemIndex != -1 && this.items.Count > this.CurSelectItemIndex)
		{
			this.items[this.CurSelectItemIndex].SelectMark.SetActive(false);
		}
		this.CurSelectItemIndex = -1;
		// DataInit must run before Init, because Init reads ISHave and the arrays DataInit fills.
		this.DataInit();
		this.Init();
	}

	public void hide()
	{
		for (int i = 0; i < this.others.Length; i++)
		{
			this.others[i].SetActive(false);
		}
		for (int j = 0; j < this.items.Count; j++)
		{
			this.items[j].All.SetActive(false);
		}
		this.menupanel.Close();
		// hide leaves CurSelectItemIndex unchanged; the next Show resets it to -1.
		if (this.CurSelectItemIndex != -1)
		{
			this.items[this.CurSelectItemIndex].SelectMark.SetActive(false);
		}
	}

	public void HideTitle()
	{
		this.Title.SetActive(false);
	}

	public void WaitInit()
	{
		this.TipLabel.gameObject.SetActive(false);
		this.ItemsHide();
	}

	/// <summary>
	/// Sets the same header texts that Init writes for each type, without touching rows or data.
	/// </summary>
	public void TitleInit(int type)
	{
		switch (type)
		{
		case 1:
			this.FristLabel.text = "队长名称";
			this.SecondLabel.text = "队长等级";
			this.ThreeLabel.text = "队长职业";
			this.FourLabel.text = "队伍人数";
			this.FiveLabel.text = "所在公会";
			break;
		case 2:
			this.FristLabel.text = "玩家名称";
			this.SecondLabel.text = "玩家等级";
			this.ThreeLabel.text = "玩家职业";
			this.FourLabel.text = "攻击力";
			this.FiveLabel.text = "所在公会";
			break;
		case 3:
			this.FristLabel.text = "好友名称";
			this.SecondLabel.text = "好友等级";
			this.ThreeLabel.text = "好友职业";
			this.FourLabel.text = "攻击力";
			this.FiveLabel.text = "所在公会";
			break;
		case 4:
			this.FristLabel.text = "玩家名称";
			this.SecondLabel.text = "玩家等级";
			this.ThreeLabel.text = "玩家职业";
			this.FourLabel.text = "攻击力";
			this.FiveLabel.text = "所在公会";
			break;
		}
	}

	private void ItemsHide()
	{
		for (int i = 0; i < this.items.Count; i++)
		{
			this.items[i].All.SetActive(false);
		}
	}

	/// <summary>
	/// A null stream means there is no reply, so the array is nulled and ISHave cleared. Otherwise
	/// the reply type matches the list type, and an empty list also clears ISHave.
	/// </summary>
	private void DataInit()
	{
		switch (this.type)
		{
		case 1:
		{
			if (this.streamtemp == null)
			{
				this.NearGroupDtatas = null;
				this.ISHave = false;
				return;
			}
			// The reply's infoList is copied into an array so that rows can index it.
			Msg_S_C_Group_Answer_Near_Group_Info msg_S_C_Group_Answer_Near_Group_Info = Global.ProtoDeserialize<Msg_S_C_Group_Answer_Near_Group_Info>(this.streamtemp);
			this.NearGroupDtatas = msg_S_C_Group_Answer_Near_Group_Info.infoList.ToArray();
			if (this.NearGroupDtatas.Length <= 0)
			{
				this.ISHave = false;
				return;
			}
			this.ISHave = true;
			break;
		}
		case 2:
		{
			if (this.streamtemp == null)
			{
				this.NormalDatas = null;
				this.ISHave = false;
				return;
			}
			Msg_S_C_Group_Answer_Near_Player_Info msg_S_C_Group_Answer_Near_Player_Info = Global.ProtoDeserialize<Msg_S_C_Group_Answer_Near_Player_Info>(this.streamtemp);
			this.NormalDatas = msg_S_C_Group_Answer_Near_Player_Info.infoList.ToArray();
			if (this.NormalDatas.Length <= 0)
			{
				this.ISHave = false;
				return;
			}
			this.ISHave = true;
			break;
		}
		case 3:
		{
			if (this.streamtemp == null)
			{
				this.NormalDatas = null;
				this.ISHave = false;
				return;
			}
			Msg_S_C_Group_Answer_My_Friend_Info msg_S_C_Group_Answer_My_Friend_Info = Global.ProtoDeserialize<Msg_S_C_Group_Answer_My_Friend_Info>(this.streamtemp);
			this.NormalDatas = msg_S_C_Group_Answer_My_Friend_Info.infoList.ToArray();
			if (this.NormalDatas.Length <= 0)
			{
				this.ISHave = false;
				return;
			}
			this.ISHave = true;
			break;
		}
		case 4:
		{
			if (this.streamtemp == null)
			{
				this.NormalDatas = null;
				this.ISHave = false;
				return;
			}
			Msg_S_C_Group_Answer_My_Guild_Info msg_S_C_Group_Answer_My_Guild_Info = Global.ProtoDeserialize<Msg_S_C_Group_Answer_My_Guild_Info>(this.streamtemp);
			this.NormalDatas = msg_S_C_Group_Answer_My_Guild_Info.infoList.ToArray();
			if (this.NormalDatas.Length <= 0)
			{
				this.ISHave = false;
				return;
			}
			this.ISHave = true;
			break;
		}
		}
	}

	/// <summary>
	/// Resets the selection before any rows change, so an old index never points into a rebuilt
	/// list.
	/// </summary>
	private void Init()
	{
		this.CurSelectItemIndex = -1;
		switch (this.type)
		{
		case 1:
			if (this.ISHave)
			{
				this.TipLabel.gameObject.SetActive(false);
				this.NearTeamsInit();
			}
			else
			{
				this.TipLabel.gameObject.SetActive(true);
				this.TipLabel.text = "附近暂无队伍，赶紧创建属于你的队伍吧！";
				this.ItemsHide();
				// The loading tip must be hidden on the empty path too, since no filler runs to
				// hide it.
				Global.uiMsgReceive.HideLoadingTip();
			}
			// Headers are written whether or not there is data.
			this.FristLabel.text = "队长名称";
			this.SecondLabel.text = "队长等级";
			this.ThreeLabel.text = "队长职业";
			this.FourLabel.text = "队伍人数";
			this.FiveLabel.text = "所在公会";
			break;
		case 2:
			if (this.ISHave)
			{
				this.TipLabel.gameObject.SetActive(false);
				this.NearPlayersInit();
			}
			else
			{
				this.TipLabel.gameObject.SetActive(true);
				this.TipLabel.text = "附近暂无玩家！";
				this.ItemsHide();
				Global.uiMsgReceive.HideLoadingTip();
			}
			this.FristLabel.text = "玩家名称";
			this.SecondLabel.text = "玩家等级";
			this.ThreeLabel.text = "玩家职业";
			this.FourLabel.text = "攻击力";
			this.FiveLabel.text = "所在公会";
			break;
		case 3:
			if (this.ISHave)
			{
				this.TipLabel.gameObject.SetActive(false);
				this.MyFriendsInit();
			}
			else
			{
				this.TipLabel.gameObject.SetActive(true);
				this.TipLabel.text = "暂无可组队的好友！";
				this.ItemsHide();
				Global.uiMsgReceive.HideLoadingTip();
			}
			this.FristLabel.text = "好友名称";
			this.SecondLabel.text = "好友等级";
			this.ThreeLabel.text = "好友职业";
			this.FourLabel.text = "攻击力";
			this.FiveLabel.text = "所在公会";
			break;
		case 4:
			if (this.ISHave)
			{
				this.TipLabel.gameObject.SetActive(false);
				this.MyGuildInit();
			}
			else
			{
				this.TipLabel.gameObject.SetActive(true);
				this.TipLabel.text = "暂无可组队的成员！";
				this.ItemsHide();
				Global.uiMsgReceive.HideLoadingTip();
			}
			this.FristLabel.text = "玩家名称";
			this.SecondLabel.text = "玩家等级";
			this.ThreeLabel.text = "玩家职业";
			this.FourLabel.text = "攻击力";
			this.FiveLabel.text = "所在公会";
			break;
		}
	}

	/// <summary>
	/// Like the other three fillers, this one hides rows past the data length, so rows left from a
	/// longer earlier list do not stay visible.
	/// </summary>
	private void NearTeamsInit()
	{
		// Rows must exist before the loop below indexes items by j.
		this.CreateItem();
		if (this.NearGroupDtatas == null)
		{
			for (int i = 0; i < this.items.Count; i++)
			{
				this.items[i].All.SetActive(false);
			}
			Global.uiMsgReceive.HideLoadingTip();
			return;
		}
		for (int j = 0; j < this.NearGroupDtatas.Length; j++)
		{
			this.items[j].FristLabel.text = Global.GetNameNOAreaCode(this.NearGroupDtatas[j].strName);
			this.items[j].SecondLabel.text = this.NearGroupDtatas[j].nLevel.ToString();
			this.items[j].ThreeLabel.text = this.GetJobName(this.NearGroupDtatas[j].nJob);
			string text = "[ffffff]";
			// A full team shows its count with the [ff0000] tag instead of [ffffff]. For example,
			// 5/5 takes the first tag and 3/5 the second.
			if (this.NearGroupDtatas[j].nMemberCount >= this.NearGroupDtatas[j].nMaxMemberCount)
			{
				text = "[ff0000]";
			}
			this.items[j].FourLabel.text = string.Concat(new object[]
			{
				text,
				this.NearGroupDtatas[j].nMemberCount,
				"/",
				this.NearGroupDtatas[j].nMaxMemberCount
			});
			this.items[j].FiveLabel.text = Global.GetNameNOAreaCode(this.NearGroupDtatas[j].strGuildName);
			this.items[j].All.SetActive(true);
		}
		for (int k = this.NearGroupDtatas.Length; k < this.items.Count; k++)
		{
			this.items[k].All.SetActive(false);
		}
		// Moves the scroll view back to its start so the new list opens at its first row.
		this.scrollview.SetDragAmount(0f, 0f, false);
		Global.uiMsgReceive.HideLoadingTip();
	}

	/// <summary>
	/// Same fill as NearTeamsInit, but from NormalDatas and with attack power in the fourth column.
	/// Types 2, 3 and 4 share this row layout.
	/// </summary>
	private void NearPlayersInit()
	{
		this.CreateItem();
		if (this.NormalDatas == null)
		{
			for (int i = 0; i < this.items.Count; i++)
			{
				this.items[i].All.SetActive(false);
			}
			Global.uiMsgReceive.HideLoadingTip();
			return;
		}
		for (int j = 0; j < this.NormalDatas.Length; j++)
		{
			this.items[j].FristLabel.text = Global.GetNameNOAreaCode(this.NormalDatas[j].strName);
			this.items[j].SecondLabel.text = this.NormalDatas[j].nLevel.ToString();
			this.items[j].ThreeLabel.text = this.GetJobName(this.NormalDatas[j].nJob);
			this.items[j].FourLabel.text = this.NormalDatas[j].nPower.ToString();
			this.items[j].FiveLabel.text = Global.GetNameNOAreaCode(this.NormalDatas[j].strGuildName);
			this.items[j].All.SetActive(true);
		}
		for (int k = this.NormalDatas.Length; k < this.items.Count; k++)
		{
			this.items[k].All.SetActive(false);
		}
		this.scrollview.SetDragAmount(0f, 0f, false);
		Global.uiMsgReceive.HideLoadingTip();
	}

	/// <summary>
	/// Friends list; the logic matches NearPlayersInit line for line.
	/// </summary>
	private void MyFriendsInit()
	{
		this.CreateItem();
		if (this.NormalDatas == null)
		{
			for (int i = 0; i < this.items.Count; i++)
			{
				this.items[i].All.SetActive(false);
			}
			Global.uiMsgReceive.HideLoadingTip();
			return;
		}
		for (int j = 0; j < this.NormalDatas.Length; j++)
		{
			this.items[j].FristLabel.text = Global.GetNameNOAreaCode(this.NormalDatas[j].strName);
			this.items[j].SecondLabel.text = this.NormalDatas[j].nLevel.ToString();
			this.items[j].ThreeLabel.text = this.GetJobName(this.NormalDatas[j].nJob);
			this.items[j].FourLabel.text = this.NormalDatas[j].nPower.ToString();
			this.items[j].FiveLabel.text = Global.GetNameNOAreaCode(this.NormalDatas[j].strGuildName);
			this.items[j].All.SetActive(true);
		}
		for (int k = this.NormalDatas.Length; k < this.items.Count; k++)
		{
			this.items[k].All.SetActive(false);
		}
		this.scrollview.SetDragAmount(0f, 0f, false);
		Global.uiMsgReceive.HideLoadingTip();
	}

	/// <summary>
	/// Guild members list; the logic matches NearPlayersInit line for line.
	/// </summary>
	private void MyGuildInit()
	{
		this.CreateItem();
		if (this.NormalDatas == null)
		{
			for (int i = 0; i < this.items.Count; i++)
			{
				this.items[i].All.SetActive(false);
			}
			Global.uiMsgReceive.HideLoadingTip();
			return;
		}
		for (int j = 0; j < this.NormalDatas.Length; j++)
		{
			this.items[j].FristLabel.text = Global.GetNameNOAreaCode(this.NormalDatas[j].strName);
			this.items[j].SecondLabel.text = this.NormalDatas[j].nLevel.ToString();
			this.items[j].ThreeLabel.text = this.GetJobName(this.NormalDatas[j].nJob);
			this.items[j].FourLabel.text = this.NormalDatas[j].nPower.ToString();
			this.items[j].FiveLabel.text = Global.GetNameNOAreaCode(this.NormalDatas[j].strGuildName);
			this.items[j].All.SetActive(true);
		}
		for (int k = this.NormalDatas.Length; k < this.items.Count; k++)
		{
			this.items[k].All.SetActive(false);
		}
		this.scrollview.SetDragAmount(0f, 0f, false);
		Global.uiMsgReceive.HideLoadingTip();
	}

	/// <summary>
	/// Makes items at least as long as the current data. Type 1 counts NearGroupDtatas and the
	/// other types count NormalDatas, with null counted as 0. With 3 rows and 5 entries it adds
	/// rows 3 and 4; with 5 rows and 3 entries it adds none.
	/// </summary>
	private void CreateItem()
	{
		int num = 0;
		if (this.type == 1)
		{
			if (this.NearGroupDtatas == null)
			{
				num = 0;
			}
			else
			{
				num = this.NearGroupDtatas.Length;
			}
		}
		else if (this.NormalDatas == null)
		{
			num = 0;
		}
		else
		{
			num = this.NormalDatas.Length;
		}
		if (num <= this.items.Count)
		{
			return;
		}
		for (int i = this.items.Count; i < num; i++)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.ItemPrefab);
			// The row's name is its index. ItemsClick parses it back to find the clicked row, so
			// it must stay a plain number.
			gameObject.name = i.ToString();
			gameObject.transform.SetParent(this.Gird);
			gameObject.transform.localScale = Vector3.one;
			// Rows are laid 68 units apart going down, so row 0 sits at y 0 and row 3 at y -204.
			gameObject.transform.localPosition = new Vector3(0f, (float)(-68 * i), 0f);
			TeamSystem_NomalMould.ItemStruct item;
			item.All = gameObject;
			// These child names must match the prefab exactly, including the lowercase
			// "fourLabel". If one is missing, Find returns null and GetComponent then throws.
			item.FristLabel = gameObject.transform.Find("FristLabel").GetComponent<UILabel>();
			item.SecondLabel = gameObject.transform.Find("SecondLabel").GetComponent<UILabel>();
			item.ThreeLabel = gameObject.transform.Find("ThreeLabel").GetComponent<UILabel>();
			item.FourLabel = gameObject.transform.Find("fourLabel").GetComponent<UILabel>();
			item.FiveLabel = gameObject.transform.Find("FiveLabel").GetComponent<UILabel>();
			item.SelectMark = gameObject.transform.Find("SelectMark").gameObject;
			item.SelectMark.SetActive(false);
			// ItemStruct is a struct, so the list holds a copy, but its fields point to the same
			// scene objects.
			this.items.Add(item);
			GameObject go = gameObject.transform.Find("Btn_Clcik").gameObject;
			// The click target is the Btn_Clcik child, so ItemsClick receives that child and reads
			// its parent row's name.
			UIEventListener.Get(go).onClick = new UIEventListener.VoidDelegate(this.ItemsClick);
		}
	}

	/// <summary>
	/// Moves the highlight to the clicked row, stores the target's name and group id for Requestor,
	/// and opens the menu. Only the third option differs: type 1 offers applying to join, and the
	/// other types offer inviting.
	/// </summary>
	private void MenuInit(int index)
	{
		if (this.CurSelectItemIndex >= 0 && this.CurSelectItemIndex != index)
		{
			this.items[this.CurSelectItemIndex].SelectMark.SetActive(false);
		}
		this.CurSelectItemIndex = index;
		this.items[this.CurSelectItemIndex].SelectMark.SetActive(true);
		if (this.type == 1)
		{
			// The index refers to the array the rows were filled from, so it must belong to the
			// list currently shown.
			this.SelectName = this.NearGroupDtatas[this.CurSelectItemIndex].strName;
			this.SelectGroupID = this.NearGroupDtatas[this.CurSelectItemIndex].nGroupID;
		}
		else
		{
			this.SelectName = this.NormalDatas[this.CurSelectItemIndex].strName;
			this.SelectGroupID = this.NormalDatas[this.CurSelectItemIndex].nGroupID;
		}
		switch (this.type)
		{
		case 1:
			this.menupanel.Show(this, "查看装备", "私聊", "申请入队", string.Empty, string.Empty);
			break;
		case 2:
			this.menupanel.Show(this, "查看装备", "私聊", "邀请入队", string.Empty, string.Empty);
			break;
		case 3:
			this.menupanel.Show(this, "查看装备", "私聊", "邀请入队", string.Empty, string.Empty);
			break;
		case 4:
			this.menupanel.Show(this, "查看装备", "私聊", "邀请入队", string.Empty, string.Empty);
			break;
		}
	}

	/// <summary>
	/// Matches the picked option by its exact text, which must equal the strings passed to
	/// menupanel.Show.
	/// </summary>
	public override void Requestor(FullShieldWindowMsg menu)
	{
		string submenu = menu.submenu;
		switch (submenu)
		{
		case "查看装备":
			Ranking.CheckPlayer(this.SelectName);
			this.menupanel.Close();
			break;
		case "私聊":
			OtherCharacterOption.Whisper(this.SelectName);
			this.menupanel.Close();
			break;
		case "申请入队":
			// A non-zero group id means the player is already in a team, so the request is refused
			// with an alert and the menu stays open.
			if (Global.mInterClient.mMainCharacter.mGroupID != 0)
			{
				Global.Alert("你已在队伍中");
				return;
			}
			Global.mInterClient.JoinGroup(this.SelectGroupID);
			this.menupanel.Close();
			break;
		case "邀请入队":
			// A team member who is not the leader is refused. A player with no team whose target
			// already has one is asked whether to apply to that team instead. Every other case
			// falls through to FastTeam with the target's name.
			if (Global.mInterClient.mMainCharacter.mGroupID != 0)
			{
				if (!this.CheckIsLeader(string.Empty))
				{
					Global.Alert("您不是队长");
					return;
				}
			}
			else if (this.SelectGroupID != 0)
			{
				ConfirmWindowParam confirmWindowParam = new ConfirmWindowParam();
				confirmWindowParam.text = "[ffffff]玩家已有队伍，是否要申请加入该队伍？[-]";
				// StartApplyJointTeam joins only on a true result; the menu panel stays open on
				// this path.
				confirmWindowParam.clickbutton = new ConfirmWindow.OKorCancle(this.StartApplyJointTeam);
				confirmWindowParam.needSelelctTipControl = false;
				confirmWindowParam.selectKey = "Group_ApplyJoin";
				MsgDispatch.SendMsg(32879, confirmWindowParam, false);
				return;
			}
			Global.mInterClient.FastTeam(this.SelectName);
			this.menupanel.Close();
			break;
		}
	}

	private void ItemsClick(GameObject g)
	{
		Global.OpenCloseSound();
		// The row index comes from the parent row's name set in CreateItem.
		int index = int.Parse(g.transform.parent.name);
		this.MenuInit(index);
	}

	/// <summary>
	/// Jobs 100, 101 and 102 map to the three class names; any other job returns null.
	/// </summary>
	private string GetJobName(int job)
	{
		if (job != 100)
		{
			if (job != 101)
			{
				if (job == 102)
				{
					return "道士";
				}
			}
			else
			{
				return "法师";
			}
		}
		else
		{
			return "战士";
		}
		return null;
	}

	/// <summary>
	/// An empty name stands for the player's own name, so the check asks whether the player leads
	/// their own team.
	/// </summary>
	private bool CheckIsLeader(string name = "")
	{
		if (name == string.Empty)
		{
			name = Global.mInterClient.mMainCharacter.mName;
		}
		// Plain string equality against the stored leader name.
		return Global.mInterClient.mMainCharacter.mGroupLeader == name;
	}

	private void StartApplyJointTeam(bool state)
	{
		if (state)
		{
			Global.mInterClient.JoinGroup(this.SelectGroupID);
		}
	}

	private struct ItemStruct
	{
		public GameObject All;

		public GameObject SelectMark;

		public UILabel FristLabel;

		public UILabel SecondLabel;

		public UILabel ThreeLabel;

		public UILabel FourLabel;

		public UILabel FiveLabel;
	}
}

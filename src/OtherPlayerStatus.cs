/*
 * Drives the target portrait panel. Each frame it follows DisplayMap.mTarget's attack target, and
 * when that target's ghost entry qualifies it calls loadMsg, which fills either SelectPlayerInfo
 * or SelectMonsterInfo and opens the panel. saveId and objName are the shared state: Update
 * refreshes HP/MP for saveId while its display object and ghost exist, and the button handlers act
 * on objName. Opening activates the panel at once, but closing only sets flags, and Update hides
 * the panel on the next frame. A separate path shows a confirm window for a stored trade request
 * and answers it with AgreeTradeInvite or RefuseTrade.
 */
using AFEngine;
using Common;
using FastBuf;
using System;
using UnityEngine;

public class OtherPlayerStatus : MonoBehaviour
{
	public GameObject PortraitPanel;

	public GameObject OtherButtonPanel;

	public GameObject InviteJoinGuildButton;

	public OtherSelectPlayerInfo SelectPlayerInfo;

	public OtherSelectMonsterInfo SelectMonsterInfo;

	public UILabel SelectRoleName;

	public UIGrid Grid;

	/// <summary>
	/// Set by a first right-button-down event, so that a later right-button-down while
	/// OtherButtonPanel is open closes that panel. OtherButton clears it.
	/// </summary>
	private bool ModePanelOver;

	/// <summary>
	/// Id of the object shown in the portrait, and 0 when nothing is shown. Update skips the
	/// refresh block while it is 0, and OpenOtherPlayer(false, true) resets it.
	/// </summary>
	private uint saveId;

	/// <summary>
	/// Name of the requester whose trade confirm window is open. EnterRequest and CancelRequest
	/// answer this name.
	/// </summary>
	private string saveName = string.Empty;

	/// <summary>
	/// Name the social buttons act on. loadMsg sets it to the ghost name for types 501 and 504 and
	/// to empty for 502.
	/// </summary>
	private string objName;

	/// <summary>
	/// Trade requester stored by SaveTransactionLis. ShowConfirmPanel consumes it once and empties
	/// it.
	/// </summary>
	private string mWaitingTransaction = string.Empty;

	private string petMasterName;

	/// <summary>
	/// Pending show/hide request that Update applies and then clears. ShowPlayerIn gives its
	/// direction.
	/// </summary>
	private bool ShowPlayer;

	private bool ShowPlayerIn;

	/// <summary>
	/// Object type captured by loadMsg. UpdateInfo and OtherButton branch on it.
	/// </summary>
	private int mObjectType;

	/// <summary>
	/// Shared static name: the ghost name for type 501, empty for 502, and the name looked up
	/// through petID for 504.
	/// </summary>
	public static string MasterName;

	private void Awake()
	{
		this.PortraitPanel.transform.localPosition = new Vector3(-228f, 13f, 0f);
	}

	private void OnEnable()
	{
		// The listener exists only while enabled, so right-click tracking stops when the panel
		// object is disabled.
		MsgDispatch.AddListener(32897, new Action<object>(this.OnMouseEvent));
	}

	private void OnDisable()
	{
		// A new delegate to the same method and target compares equal, so this removes the one
		// added in OnEnable.
		MsgDispatch.RemoveListener(32897, new Action<object>(this.OnMouseEvent));
	}

	private void Update()
	{
		// Auto-close check while the panel is shown and not already closing. It closes when the
		// saveId ghost is gone, the attack target is cleared, or the ghost's mHp is 0 or below.
		if (this.PortraitPanel.activeSelf && this.ShowPlayerIn && DisplayMap.mTarget != null && Global.mInterClient != null && Global.mInterClient.mMap != null)
		{
			lock (Global.mInterClient.mMap.mGhosts)
			{
				// Ghost keys are the decimal text of the id, e.g. saveId 1234 looks up "1234".
				string key = this.saveId.ToString();
				if (!Global.mInterClient.mMap.mGhosts.ContainsKey(key) || DisplayMap.mTarget.AttackTarget == null)
				{
					this.OpenOtherPlayer(false, true);
				}
				else if (Global.mInterClient.mMap.mGhosts[key].mHp <= 0)
				{
					this.OpenOtherPlayer(false, true);
				}
			}
		}
		if (this.saveId != 0u && Global.mInterClient != null && Global.mInterClient.mMap != null && Global.mInterClient.mMap.mGhosts != null)
		{
			DisplayObjectPlayer displayObjectPlayer;
			displayObjectPlayer = (DisplayMap.mLayerMid.find_object(this.saveId) as DisplayObjectPlayer);
			lock (Global.mInterClient.mMap.mGhosts)
			{
				if (displayObjectPlayer != null && Global.mInterClient.mMap.mGhosts.ContainsKey(this.saveId.ToString()))
				{
					// Returning here leaves Update entirely, so the deferred show/hide step and
					// CheckMonster are skipped on frames where saveId is the local character.
					if (SQCtrl.Instance.nID == (long)((ulong)this.saveId))
					{
						return;
					}
					// otherHaveSJ is first cleared for a ghost that is not mIsMars. It is then set
					// to true if mMainSJId maps saveId to a nonzero id that is present in mGhosts,
					// so the true case wins.
					if (!Global.mInterClient.mMap.mGhosts[this.saveId.ToString()].mIsMars)
					{
						SQCtrl.Instance.otherHaveSJ = false;
					}
					if (Global.mInterClient.mMap.mMainSJId.ContainsKey((int)this.saveId) && Global.mInterClient.mMap.mMainSJId[(int)this.saveId] != 0 && Global.mInterClient.mMap.mGhosts.ContainsKey(Global.mInterClient.mMap.mMainSJId[(int)this.saveId].ToString()))
					{
						SQCtrl.Instance.otherHaveSJ = true;
					}
					this.UpdateInfo(displayObjectPlayer, Global.mInterClient.mMap.mGhosts[this.saveId.ToString()]);
				}
			}
		}
		// Applies the request left by OpenOtherPlayer. After a close it hides the panel and resets
		// ShowPlayerIn to true, so the auto-close check is ready for the next open.
		if (this.ShowPlayer)
		{
			if (this.ShowPlayerIn)
			{
				this.PortraitPanel.SetActive(true);
				this.ShowPlayer = false;
			}
			else
			{
				this.PortraitPanel.SetActive(false);
				// This mirrors the open path, which calls PickUpMapPanel(false) under the same
				// ShowRightTop condition.
				if (UIMsgReceive.instance.littleMap.ShowRightTop)
				{
					UIMsgReceive.instance.littleMap.PickUpMapPanel(true);
				}
				this.ShowPlayer = false;
				this.ShowPlayerIn = true;
			}
		}
		this.CheckMonster();
	}

	private void CheckMonster()
	{
		// Only attack targets of type 502 or 504 are handled here. It acts when the target differs
		// from saveId or the panel is hidden.
		if (DisplayMap.mTarget != null && DisplayMap.mTarget.AttackTarget != null && (DisplayMap.mTarget.AttackTarget.mObjectType == 502 || DisplayMap.mTarget.AttackTarget.mObjectType == 504))
		{
			if (DisplayMap.mTarget != null && DisplayMap.mTarget.AttackTarget != null)
			{
				uint mParam = DisplayMap.mTarget.AttackTarget.mParam;
				if (this.saveId != mParam || !this.PortraitPanel.activeSelf)
				{
					if (Global.mInterClient != null && Global.mInterClient.mMap != null)
					{
						lock (Global.mInterClient.mMap.mGhosts)
						{
							if (Global.mInterClient.mMap.mGhosts.ContainsKey(mParam.ToString()))
							{
								InterMsg.InterGhost interGhost = Global.mInterClient.mMap.mGhosts[mParam.ToString()];
								if (interGhost != null)
								{
									// A ghost with mClientDoAction equal to 1 is loaded. Any other
									// value hides an open portrait. loadMsg re-enters this same
									// lock, which Monitor allows on the same thread.
									if (interGhost.mClientDoAction == 1)
									{
										this.loadMsg(mParam);
									}
									else if (this.PortraitPanel.activeSelf)
									{
										this.OpenOtherPlayer(false, true);
										if (!UIMsgReceive.instance.littleMap.ShowRightTop)
										{
											UIMsgReceive.instance.littleMap.PickUpMapPanel(false);
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}

	public void loadMsg(uint id)
	{
		// Reloading the id already on show is a no-op.
		if (id == this.saveId && this.PortraitPanel.activeSelf)
		{
			return;
		}
		DisplayObjectPlayer displayObjectPlayer = DisplayMap.mLayerMid.find_object(id) as DisplayObjectPlayer;
		lock (Global.mInterClient.mMap.mGhosts)
		{
			// Both the display object and the ghost entry must exist, otherwise nothing changes.
			if (displayObjectPlayer == null || !Global.mInterClient.mMap.mGhosts.ContainsKey(id.ToString()))
			{
				return;
			}
		}
		if ((long)((ulong)displayObjectPlayer.mID) == SQCtrl.Instance.nID)
		{
			return;
		}
		this.saveId = id;
		InterMsg.InterGhost interGhost = Global.mInterClient.mMap.mGhosts[id.ToString()];
		this.mObjectType = displayObjectPlayer.mObjectType;
		// Type 502 needs mClientDoAction equal to 1 and uses the monster panel. Type 501 uses the
		// player panel. Type 504 uses the player panel only when mIsMars is set. Any other type
		// returns without opening.
		if (this.mObjectType == 502)
		{
			if (interGhost.mClientDoAction != 1)
			{
				return;
			}
			this.SelectPlayerInfo.gameObject.SetActive(false);
			this.SelectMonsterInfo.gameObject.SetActive(true);
			this.SelectMonsterInfo.InitInfo(displayObjectPlayer, interGhost);
			this.objName = (OtherPlayerStatus.MasterName = string.Empty);
		}
		else if (displayObjectPlayer.mObjectType == 501)
		{
			this.SelectPlayerInfo.gameObject.SetActive(true);
			this.SelectMonsterInfo.gameObject.SetActive(false);
			this.SelectPlayerInfo.InitInfo(displayObjectPlayer, interGhost);
			OtherPlayerStatus.MasterName = (this.objName = interGhost.mName);
		}
		else
		{
			if (displayObjectPlayer.mObjectType != 504 || !displayObjectPlayer.mIsMars)
			{
				return;
			}
			this.SelectPlayerInfo.gameObject.SetActive(true);
			this.SelectMonsterInfo.gameObject.SetActive(false);
			this.SelectPlayerInfo.InitInfo(displayObjectPlayer, interGhost);
			this.objName = interGhost.mName;
			this.petMasterName = Global.mInterClient.mMap.mGhosts[interGhost.petID.ToString()].mName;
			OtherPlayerStatus.MasterName = this.petMasterName;
		}
		// For type 502 objName is empty, so the label is cleared.
		this.SelectRoleName.text = Global.ChangeAreaNumber(this.objName);
		this.OpenOtherPlayer(true, true);
	}

	/// <summary>
	/// With removeData false, saveId and objName survive the close and Update keeps refreshing
	/// them. Every call shown here passes true.
	/// </summary>
	public void OpenOtherPlayer(bool status, bool removeData = true)
	{
		if (status)
		{
			this.PortraitPanel.SetActive(true);
			if (UIMsgReceive.instance.littleMap.ShowRightTop)
			{
				UIMsgReceive.instance.littleMap.PickUpMapPanel(false);
			}
			this.ShowPlayer = true;
			this.ShowPlayerIn = true;
		}
		else
		{
			this.SetOperationPanelActive(false);
			this.ShowPlayer = true;
			this.ShowPlayerIn = false;
			if (removeData)
			{
				this.saveId = 0u;
				this.objName = string.Empty;
			}
		}
	}

	/// <summary>
	/// Mirrors loadMsg's panel choice. A type 504 object without mIsMars updates nothing.
	/// </summary>
	private void UpdateInfo(DisplayObjectPlayer player, InterMsg.InterGhost interGhost)
	{
		if (this.mObjectType == 502)
		{
			this.SelectMonsterInfo.UpdateHpMp(player, interGhost);
		}
		else if (this.mObjectType == 501)
		{
			this.SelectPlayerInfo.UpdateHpMp(player, interGhost);
		}
		else if (this.mObjectType == 504 && player.mIsMars)
		{
			this.SelectPlayerInfo.UpdateHpMp(player, interGhost);
		}
	}

	private void SetOperationPanelActive(bool isActive)
	{
		this.OtherButtonPanel.SetActive(isActive);
		if (isActive)
		{
			// The invite button shows only when the local mGuildTitle is above 101, e.g. 102 shows
			// it and 101 hides it.
			if (Global.mInterClient.mMainCharacter.mGuildTitle > 101)
			{
				this.InviteJoinGuildButton.gameObject.SetActive(true);
			}
			else
			{
				this.InviteJoinGuildButton.gameObject.SetActive(false);
			}
		}
		// Repositions the grid so the visible buttons are laid out again after the invite button
		// is toggled.
		this.Grid.repositionNow = true;
	}

	public void SaveTransactionLis(string str_name)
	{
		this.mWaitingTransaction = str_name;
	}

	/// <summary>
	/// One-shot: the pending name moves to saveName and mWaitingTransaction is emptied. A request
	/// stored while the window is open therefore waits for the next call, and RequestConfirm
	/// answers the name that was shown.
	/// </summary>
	public void ShowConfirmPanel()
	{
		if (string.IsNullOrEmpty(this.mWaitingTransaction))
		{
			return;
		}
		ConfirmWindowParam confirmWindowParam = new ConfirmWindowParam();
		confirmWindowParam.text = this.mWaitingTransaction + "[d4c400]向你申请交易[-]";
		confirmWindowParam.clickbutton = new ConfirmWindow.OKorCancle(this.RequestConfirm);
		confirmWindowParam.windowTitle = "交易请求";
		MsgDispatch.SendMsg(32879, confirmWindowParam, false);
		this.saveName = this.mWaitingTransaction;
		this.mWaitingTransaction = string.Empty;
	}

	private void RequestConfirm(bool result)
	{
		if (result)
		{
			this.EnterRequest();
		}
		else
		{
			this.CancelRequest();
		}
	}

	private void EnterRequest()
	{
		Global.mInterClient.AgreeTradeInvite(this.saveName);
	}

	/// <summary>
	/// Only a refusal clears saveName. An accept leaves it set.
	/// </summary>
	private void CancelRequest()
	{
		Global.mInterClient.RefuseTrade(this.saveName);
		this.saveName = string.Empty;
	}

	public void OtherButton()
	{
		// Does nothing while isInDominateTheWorld is set. In other modes type 501 toggles the
		// button panel, type 504 opens the menu window, and type 502 does nothing.
		if (Global.isInDominateTheWorld)
		{
			return;
		}
		// Clearing this makes the next right-button-down only arm the close instead of closing the
		// panel that was just opened.
		this.ModePanelOver = false;
		switch (this.mObjectType)
		{
		case 501:
			this.SetOperationPanelActive(!this.OtherButtonPanel.activeSelf);
			break;
		case 504:
			SQCtrl.Instance.otherHaveSJ = true;
			UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("神将", null, null, "menu_csby_otherinfo"));
			break;
		}
	}

	/// <summary>
	/// Clearing the attack target also stops CheckMonster from reloading the same target, since it
	/// requires a non-null AttackTarget.
	/// </summary>
	public void CloseButton()
	{
		this.OpenOtherPlayer(false, true);
		DisplayMap.mTarget.AttackTarget = null;
		DisplayMap.mLastTarget = 0u;
		DisplayMap.mStartAutoFight = false;
		DisplayMap.mAutoFightState = 0;
	}

	public void ClickCheckEquip()
	{
		UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("属性", null, null, "menu_csby_otherinfo"));
	}

	public void ClickInFriend()
	{
		DisplayObjectPlayer displayObjectPlayer;
		displayObjectPlayer = (DisplayMap.mLayerMid.find_object(this.saveId) as DisplayObjectPlayer);
		// Takes the name from the display object found by saveId, not from objName.
		MsgDispatch.SendMsg(32804, displayObjectPlayer.mName, false);
	}

	public void ClickMaskFriend()
	{
		Global.mInterClient.FriendChange(this.objName, 20);
		Global.Alert("已将 " + this.objName + " 拉至黑名单");
	}

	public void ClickInOpponent()
	{
		Global.mInterClient.FriendChange(this.objName, 50);
		if (config.SongShen)
		{
			Global.Alert("已将 " + this.objName + " 加入屏蔽列表");
		}
		else
		{
			Global.Alert(this.objName + " 现在是您的对手");
		}
	}

	public void ClickPrivateTask()
	{
		OtherCharacterOption.Whisper(this.objName);
	}

	public void ClickTransactionClick()
	{
		Global.mInterClient.TradeInvite(this.objName);
	}

	public void ClickTeam()
	{
		Global.mInterClient.FastTeam(this.objName);
	}

	public void ClickInviteJoinGuild()
	{
		GuildUtil.InviteRoleJoinGuild(this.objName);
	}

	public void ClickSound()
	{
		Global.OpenCloseSound();
	}

	/// <summary>
	/// Two-step close. The first right-button-down sets ModePanelOver. The next one, if
	/// OtherButtonPanel is open, hides it and clears the flag.
	/// </summary>
	private void OnMouseEvent(object param)
	{
		MouseState mouseState = (MouseState)param;
		if (mouseState == MouseState.BUTTONR_DOWM)
		{
			if (this.OtherButtonPanel.activeSelf && this.ModePanelOver)
			{
				this.SetOperationPanelActive(false);
				this.ModePanelOver = false;
			}
			else if (!this.ModePanelOver)
			{
				this.ModePanelOver = (mouseState == MouseState.BUTTONR_DOWM);
			}
		}
	}
}

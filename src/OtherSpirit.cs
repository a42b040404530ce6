/*
 * Shows another character's equipment slots and level values. Init stores the target name, Start
 * shows a loading tip and requests the info by name, and the reply on message 12945 carries a
 * player_id. SetPlayerEquip uses that id to read the ghost from OtherAttribute, fill the labels,
 * job sprites and equipment, then hide the tip. Start needs Init to have set a name first: with
 * none it logs and sends nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class OtherSpirit : CustomBehavior
{
	public EquipItem equip1;

	public EquipItem equip2;

	public EquipItem equip3;

	public EquipItem equip4;

	public EquipItem equip5;

	public EquipItem equip6;

	public EquipItem equip7;

	public EquipItem equip8;

	public OtherCharacterOption charaterOption;

	public UILabel labelAcLevel;

	public UILabel labelAcMaxLevel;

	public UILabel labelAllAttackLevel;

	public UILabel labelMacLevel;

	public UILabel labelMacMaxLevel;

	public UILabel labelAttackLevel;

	public UILabel labelHpLevel;

	public UILabel labelLevel;

	public UISprite gezhonggongSprite;

	public UISprite gezhonggongMaxSprite;

	/// <summary>
	/// These constants are the mInfoItems keys that GetPosEquip maps to the eight EquipItem fields.
	/// The mapping is not in field order, e.g. -30 goes to equip3 and -36 to equip1.
	/// </summary>
	public const int POS_Fa_Qi = -30;

	public const int POS_Pi_Feng = -32;

	public const int POS_Yu_Pei = -34;

	public const int POS_Mian_Ju = -36;

	public const int POS_Hu_Jian = -38;

	public const int POS_Ban_Zhi = -40;

	public const int POS_Nei_Jia = -42;

	public const int POS_Hu_Tui = -44;

	private string targetName;

	private void Start()
	{
		if (this.targetName == null)
		{
			UnityEngine.Debug.Log("empty character name");
			return;
		}
		Global.uiMsgReceive.ShowLoadingTip(100, default(Vector3));
		Global.mInterClient.InfoPlayer(this.targetName);
	}

	public override void Init(object param)
	{
		// A null parameter falls back to the last name OtherAttribute recorded. A non-string
		// parameter becomes null through the as cast.
		if (param == null)
		{
			this.targetName = OtherAttribute.lastCharacterName;
			return;
		}
		this.targetName = (param as string);
	}

	private void OnEnable()
	{
		AFEngine.MsgDispatch.AddListener(12945, new Action<object>(this.UpdatePlayerShow));
	}

	private void OnDisable()
	{
		AFEngine.MsgDispatch.RemoveListener(12945, new Action<object>(this.UpdatePlayerShow));
	}

	public void UpdatePlayerShow(object param)
	{
		Dictionary<object, object> dictionary = param as Dictionary<object, object>;
		if (dictionary == null)
		{
			return;
		}
		// The value must be a boxed uint for this unboxing to succeed.
		uint num = (uint)dictionary["player_id"];
		this.SetPlayerEquip(num);
	}

	private EquipItem GetPosEquip(int pos)
	{
		UnityEngine.Debug.Log(pos.ToString());
		EquipItem result = null;
		// Any key that is not one of the eight positions returns null, and SetPlayerEquip skips
		// it.
		switch (pos)
		{
		case -30:
			result = this.equip3;
			break;
		case -32:
			result = this.equip4;
			break;
		case -34:
			result = this.equip7;
			break;
		case -36:
			result = this.equip1;
			break;
		case -38:
			result = this.equip2;
			break;
		case -40:
			result = this.equip5;
			break;
		case -42:
			result = this.equip6;
			break;
		case -44:
			result = this.equip8;
			break;
		}
		return result;
	}

	public void SetAllEquipEmpty()
	{
		this.equip1.Init();
		this.equip2.Init();
		this.equip3.Init();
		this.equip4.Init();
		this.equip5.Init();
		this.equip6.Init();
		this.equip7.Init();
		this.equip8.Init();
	}

	public void SetPlayerEquip(uint playerId)
	{
		// Clears every slot first so that items the new player lacks do not carry over from the
		// previous one.
		this.SetAllEquipEmpty();
		InterMsg.InterGhost player = OtherAttribute.GetPlayer(playerId);
		this.labelLevel.text = player.yuanshenlevel.ToString();
		this.labelHpLevel.text = player.yuanshenhplevel.ToString();
		this.labelAcLevel.text = player.yuanshenaclevel.ToString();
		this.labelAcMaxLevel.text = player.yuanshenacmaxlevel.ToString();
		this.labelMacLevel.text = player.yuanshenmaclevel.ToString();
		this.labelMacMaxLevel.text = player.yuanshenmacmaxlevel.ToString();
		this.labelAttackLevel.text = player.yuanshenpower1level.ToString();
		this.labelAllAttackLevel.text = player.yuanshenpower2level.ToString();
		int mGhostJob = player.mGhostJob;
		// Jobs 100, 101 and 102 each choose a sprite pair. Any other job keeps the previous sprite
		// names.
		if (mGhostJob != 100)
		{
			if (mGhostJob != 101)
			{
				if (mGhostJob == 102)
				{
					this.gezhonggongSprite.spriteName = "daogong";
					this.gezhonggongMaxSprite.spriteName = "daogong1";
				}
			}
			else
			{
				this.gezhonggongSprite.spriteName = "mogong";
				this.gezhonggongMaxSprite.spriteName = "mogong1";
			}
		}
		else
		{
			this.gezhonggongSprite.spriteName = "wugong";
			this.gezhonggongMaxSprite.spriteName = "wugong1";
		}
		// Keys are unboxed as int and item values are cast with as, so a non-item value reaches
		// SetEquipInfo as null.
		foreach (object current in player.mInfoItems.Keys)
		{
			int num = (int)current;
			InterMsg.InterItem interItem = player.mInfoItems[current] as InterMsg.InterItem;
			EquipItem posEquip = this.GetPosEquip(num);
			if (posEquip != null)
			{
				posEquip.SetEquipInfo(interItem);
			}
		}
		this.charaterOption.SetData(player);
		// The tip is hidden only here, after a reply has been applied.
		Global.uiMsgReceive.HideLoadingTip();
	}
}

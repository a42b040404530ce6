/*
 * Fills the monster side of the target portrait. InitInfo writes level, name, target name and head
 * texture, refreshes HP, hides the reward slots and sends the boss id request. The drop list that
 * comes back on message 16406 for window 10005, talk 9, fills those slots. Monsterid is kept so
 * that message 16423 can re-read the ghost's TargetName. The 16423 listener lives from Awake to
 * OnDestroy, while the 16406 listener exists only while enabled, so a drop list arriving while
 * this object is disabled is not applied.
 */
using AFEngine;
using Common;
using FastBuf;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class OtherSelectMonsterInfo : MonoBehaviour
{
	public UISprite spriteHead;

	public UITexture monsterHead;

	public UILabel labelName;

	public UILabel labelTargetName;

	public UILabel labelLevel;

	public UISprite spriteHp;

	public UILabel labelCurrentHp;

	public UILabel labelMaxHp;

	public RewardItem[] awards;

	/// <summary>
	/// Ghost id of the current monster, set by InitInfo and used as the mGhosts key by
	/// BossAscriptionUpdate.
	/// </summary>
	private int Monsterid;

	private void Awake()
	{
		MsgDispatch.AddListener(16423, new Action<object>(this.BossAscriptionUpdate));
	}

	private void OnDestroy()
	{
		MsgDispatch.RemoveListener(16423, new Action<object>(this.BossAscriptionUpdate));
	}

	private void OnEnable()
	{
		MsgDispatch.AddListener(16406, new Action<object>(this.MsgRecive));
	}

	private void OnDisable()
	{
		MsgDispatch.RemoveListener(16406, new Action<object>(this.MsgRecive));
	}

	/// <summary>
	/// The dictionary values are unboxed by key. Messages for any other window or talk id are
	/// ignored.
	/// </summary>
	private void MsgRecive(object param)
	{
		Dictionary<object, object> dictionary = (Dictionary<object, object>)param;
		int num = (int)dictionary["windowid"];
		int num2 = (int)dictionary["talkid"];
		Stream stream = (Stream)dictionary["msg"];
		if (num == 10005)
		{
			if (num2 == 9)
			{
				Msg_S_C_Boss_Drop_List msg_S_C_Boss_Drop_List = Global.ProtoDeserialize<Msg_S_C_Boss_Drop_List>(stream);
				this.MonsterAwardInit(msg_S_C_Boss_Drop_List.droplist);
			}
		}
	}

	private void BossAscriptionUpdate(object param)
	{
		// Any exception, such as a missing ghost key, clears the label instead of propagating. A
		// non-empty name is shown in parentheses without its area code.
		try
		{
			string targetName = Global.mInterClient.mMap.mGhosts[this.Monsterid.ToString()].TargetName;
			if (targetName == string.Empty)
			{
				this.labelTargetName.text = string.Empty;
			}
			else
			{
				this.labelTargetName.text = "(" + Global.GetNameNOAreaCode(targetName) + ")";
			}
		}
		catch
		{
			this.labelTargetName.text = string.Empty;
		}
	}

	public void InitInfo(DisplayObjectPlayer player, InterMsg.InterGhost interGhost)
	{
		this.labelLevel.text = player.mLevel.ToString();
		this.Monsterid = (int)interGhost.mID;
		// RemoveLastNum is applied to the ghost name before display.
		string mName = Global.RemoveLastNum(interGhost.mName);
		this.labelName.text = mName;
		string targetName = interGhost.TargetName;
		// A null or empty TargetName clears the label, otherwise the name is wrapped in
		// parentheses.
		if (targetName == null || targetName == string.Empty)
		{
			this.labelTargetName.text = string.Empty;
		}
		else
		{
			this.labelTargetName.text = "(" + Global.GetNameNOAreaCode(targetName) + ")";
		}
		this.SetTexture(interGhost.mCloth);
		this.UpdateHpMp(player, interGhost);
		// Hides the previous monster's rewards before the new request, so no stale drops show
		// until the reply fills the slots.
		this.MonsterAwardHide();
		Msg_C_S_Send_Boss_Id msg_C_S_Send_Boss_Id = new Msg_C_S_Send_Boss_Id();
		msg_C_S_Send_Boss_Id.nMonId = interGhost.monid;
		Global.SendLuaMsg<Msg_C_S_Send_Boss_Id>("Common", 105, msg_C_S_Send_Boss_Id);
	}

	private void MonsterAwardHide()
	{
		if (this.awards != null)
		{
			for (int i = 0; i < this.awards.Length; i++)
			{
				this.awards[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// The first loop shows min(drop count, slot count) slots and the second hides the rest. E.g. 3
	/// drops and 5 slots show slots 0 to 2 and hide 3 and 4. With 7 drops the extras are ignored
	/// and the second loop runs zero times.
	/// </summary>
	private void MonsterAwardInit(List<sBossDropList> awarddata)
	{
		for (int i = 0; i < awarddata.Count && i < this.awards.Length; i++)
		{
			this.awards[i].gameObject.SetActive(true);
			this.awards[i].AutoSetData(awarddata[i].nItemId, "0", false);
		}
		for (int j = awarddata.Count; j < this.awards.Length; j++)
		{
			this.awards[j].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// The load is asynchronous, so the texture changes later in LoadTextureDone.
	/// </summary>
	private void SetTexture(int id)
	{
		string path = "data/moster/" + id + ".png";
		LoadCallback callback = new LoadCallback(this.LoadTextureDone);
		Global.netload.LoadData(path, callback, null, true, false);
	}

	private void LoadTextureDone(object retValue, object param)
	{
		// Null bytes or a failed conversion leave the previous texture in place.
		byte[] array = (byte[])retValue;
		if (array != null)
		{
			Texture2D texture2D = Global.byte2texture(array);
			if (texture2D != null)
			{
				this.monsterHead.mainTexture = texture2D;
				this.monsterHead.MakePixelPerfect();
			}
		}
	}

	public void UpdateHpMp(DisplayObjectPlayer player, InterMsg.InterGhost interGhost)
	{
		// A zero max gives an empty bar instead of dividing by zero. Otherwise the fill is
		// current/max with negatives clamped to 0, e.g. 250/1000 gives 0.25.
		if (player.mMaxHp == 0)
		{
			this.spriteHp.fillAmount = 0f;
		}
		else
		{
			float num = (float)player.mCurHp / (float)player.mMaxHp;
			if (num < 0f)
			{
				num = 0f;
			}
			this.spriteHp.fillAmount = num;
		}
		this.labelCurrentHp.text = player.mCurHp.ToString();
		this.labelMaxHp.text = player.mMaxHp.ToString();
	}

	private void SetHead(InterMsg.InterGhost ig)
	{
		if (ig.mSpecialMonster)
		{
			this.monsterHead.gameObject.SetActive(false);
			this.spriteHead.gameObject.SetActive(true);
			if (ig.mGhostGender == 200)
			{
				this.spriteHead.spriteName = Global.boyHeadDic[ig.mGhostJob];
			}
			else if (ig.mGhostGender == 201)
			{
				this.spriteHead.spriteName = Global.girlHeadDic[ig.mGhostJob];
			}
		}
		else
		{
			this.spriteHead.gameObject.SetActive(false);
			this.monsterHead.gameObject.SetActive(true);
			this.monsterHead.mainTexture = null;
			int mMonsterImageId = 99999;
			if (ig.mClientDoAction == 1)
			{
				mMonsterImageId = ig.mCloth;
			}
			string text = InterSource.StaticData.SavePath + "/cache/data/boss/" + mMonsterImageId.ToString() + ".png";
			if (File.Exists(text))
			{
				this.monsterHead.mainTexture = Global.byte2texture(Global.ReadBytes(text));
				this.monsterHead.MakePixelPerfect();
			}
			else
			{
				base.StartCoroutine(this.GetMonsterPortrait(mMonsterImageId));
			}
		}
	}

	private IEnumerator GetMonsterPortrait(int id)
	{
		string url = InterSource.StaticData.MAINURL + "data/boss/" + id.ToString() + ".png";
		WWW www = new WWW(url);
		yield return www;
		if (www.error != null)
		{
			UnityEngine.Debug.Log(www.error + "\n" + url);
		}
		else
		{
			this.monsterHead.mainTexture = Global.byte2texture(www.bytes);
			this.monsterHead.MakePixelPerfect();
			string path = InterSource.StaticData.SavePath + "/cache/data/boss/" + id.ToString() + ".png";
			Global.WriteBytes(path, www.bytes);
		}
		yield break;
	}
}

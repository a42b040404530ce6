using AFEngine;
using UnityEngine;

/// <summary>
/// Handles the links ("event:..." urls) of chat and dialog texts. Links the client handles itself:
/// local_name_NAME (a player: isShowName and NameStr, read by the chat panel), local_tipitm_ITEM (an
/// item: isShowItem), local_vip (becoming VIP: the recharge page) and local_gps_MAP_X_Y (a place: the
/// player is asked first, message 33026, then GotoGPSPos flies there or CancelGPS drops it). Any other
/// link is a talk option the server handles, sent without its "event:" for the NPC npcID.
/// </summary>
public class XmlDataParse : MonoBehaviour
{
	public static XmlDataParse mInstance;

	public bool isShowItem;

	public bool isShowName;

	public string NameStr;

	private string mGpsMap;

	private int mGpsX;

	private int mGpsY;

	private void Awake()
	{
		mInstance = this;
	}

	/// <summary>
	/// Follows a link clicked in the chat.
	/// </summary>
	public void GotoTheTarget(string link)
	{
		ParseLinkText(link, string.Empty, false, 0, false);
	}

	/// <summary>
	/// Follows a link; text is the clicked text, shown when the player is asked about a place. Every
	/// caller passes false for the two flags; they change nothing here.
	/// </summary>
	public void ParseLinkText(string link, string text, bool fromNpc, int npcID, bool keepOpen)
	{
		if (string.IsNullOrEmpty(link) || !link.StartsWith("event:"))
		{
			return;
		}
		string content = link.Substring(6);
		if (content.StartsWith("local_name_"))
		{
			NameStr = content.Substring(11);
			isShowName = true;
		}
		else if (content.StartsWith("local_tipitm_"))
		{
			isShowItem = true;
		}
		else if (content == "local_vip")
		{
			UIMsgReceive.instance.ShowChargeActivityPanel();
		}
		else if (content.StartsWith("local_gps_"))
		{
			string[] place = content.Substring(10).Split('_');
			if (place.Length < 3 || !int.TryParse(place[1], out mGpsX) || !int.TryParse(place[2], out mGpsY))
			{
				return;
			}
			mGpsMap = place[0];
			if (string.IsNullOrEmpty(text))
			{
				text = mGpsMap + "(" + mGpsX + "," + mGpsY + ")";
			}
			MsgDispatch.SendMsg(33026, "[url=" + link + "][00f2e7]" + text + "[-][/url]");
		}
		else
		{
			Global.mInterClient.NpcTalk(npcID, content);
		}
	}

	/// <summary>
	/// Flies to the place of the last GPS link.
	/// </summary>
	public void GotoGPSPos()
	{
		if (!string.IsNullOrEmpty(mGpsMap))
		{
			Global.mInterClient.Fly(mGpsMap, mGpsX, mGpsY, 1, string.Empty, 0);
		}
		CancelGPS();
	}

	/// <summary>
	/// Drops the place of the last GPS link.
	/// </summary>
	public void CancelGPS()
	{
		mGpsMap = null;
	}

	/// <summary>
	/// Loot is the display objects of type 505 (items lying on the ground) on the map's middle
	/// layer. BeginPickUp is true while the hero walks to loot; playFireWall while a fire wall is
	/// cast, when auto-fight casts nothing else.
	/// </summary>
	public static bool BeginPickUp;

	public bool playFireWall;

	/// <summary>
	/// How many cells from the hero loot is picked up by itself.
	/// </summary>
	private const int PickUpRange = 6;

	private DisplayObjectPlayer NearestLoot(int x, int y, bool anyDistance)
	{
		DisplayObjectPlayer best = null;
		int bestDis = 0;
		foreach (DisplayObjectPlayer obj in DisplayMap.mLayerMid.mObjects.Values)
		{
			if (obj == null || obj.mObjectType != 505)
			{
				continue;
			}
			int dis = System.Math.Max(System.Math.Abs(obj.mLogicPositionX - x), System.Math.Abs(obj.mLogicPositionY - y));
			if ((anyDistance || dis <= PickUpRange) && (best == null || dis < bestDis))
			{
				best = obj;
				bestDis = dis;
			}
		}
		return best;
	}

	/// <summary>
	/// Whether loot lies within reach of the hero (anywhere on the map with anyDistance).
	/// </summary>
	public bool CanPickUpItem(bool anyDistance)
	{
		return DisplayMap.mTarget != null && NearestLoot(DisplayMap.mTarget.mLogicPositionX, DisplayMap.mTarget.mLogicPositionY, anyDistance) != null;
	}

	/// <summary>
	/// Picks up the loot nearest to cell (x, y), where the hero stands: loot lying there is asked
	/// for at once; farther loot is walked to first (DisplayMap.mIsPickUpItem, mPickUpItemID) and
	/// the next try picks it up.
	/// </summary>
	public void TryPickupItem(int x, int y)
	{
		DisplayObjectPlayer loot = NearestLoot(x, y, false);
		BeginPickUp = loot != null && (loot.mLogicPositionX != x || loot.mLogicPositionY != y);
		DisplayMap.mIsPickUpItem = BeginPickUp;
		DisplayMap.mPickUpItemID = loot != null ? loot.mParam : 0u;
		if (loot == null)
		{
			return;
		}
		if (BeginPickUp)
		{
			DisplayMap.mTarget.Goto(loot.mLogicPositionX, loot.mLogicPositionY);
		}
		else
		{
			Global.mInterClient.PickUpItem(loot.mParam, x, y);
		}
	}

	/// <summary>
	/// Shows the teleport effect on the hero for a second.
	/// </summary>
	public void PlayFlyEffect()
	{
		if (DisplayMap.mTarget != null)
		{
			tk2dSprite effect = DisplayMap.mTarget.CloneEffect(1f);
			effect.SetSprite("fly");
			Destroy(effect.gameObject, 1f);
		}
	}

	/// <summary>
	/// Plays the greeting of the NPC named npcName, standing at pos.
	/// </summary>
	public void PlayNpcSound(string npcName, Vector3 pos)
	{
		SoundMgr.Instance.PlaySound(SoundLayer.UI, "npc_" + npcName);
	}
}

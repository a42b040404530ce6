using System;
using System.Collections.Generic;
using AFEngine;
using InterMsg;

/// <summary>
/// Item helpers: item definitions fetched on demand, the level check for wearing, and quality colours.
/// </summary>
public static class EquipUtil
{
	private class Waiting
	{
		public Action<InterItemDef, object> callback;
		public object param;
	}

	// Callers waiting for a definition the server has not sent yet, by type id.
	private static Dictionary<int, List<Waiting>> mWaiting = new Dictionary<int, List<Waiting>>();
	private static bool mListening;

	/// <summary>
	/// Calls callback with the definition of the item type and param: at once when it is known,
	/// otherwise when the server's answer arrives (message 16151).
	/// </summary>
	public static void GetDesp(int typeID, Action<InterItemDef, object> callback, object param = null)
	{
		InterItemDef def;
		bool found;
		lock (Global.mInterClient.mItemDesp2)
		{
			found = Global.mInterClient.mItemDesp2.TryGetValue(typeID, out def);
		}
		if (found)
		{
			callback(def, param);
			return;
		}
		if (!mListening)
		{
			MsgDispatch.AddListener(16151, OnItemDesp);
			mListening = true;
		}
		List<Waiting> list;
		if (!mWaiting.TryGetValue(typeID, out list))
		{
			list = new List<Waiting>();
			mWaiting[typeID] = list;
			Global.mInterClient.GetItemDesp(typeID, string.Empty);
		}
		list.Add(new Waiting { callback = callback, param = param });
	}

	private static void OnItemDesp(object msg)
	{
		int typeID = (int)msg;
		List<Waiting> list;
		if (!mWaiting.TryGetValue(typeID, out list))
		{
			return;
		}
		mWaiting.Remove(typeID);
		InterItemDef def;
		lock (Global.mInterClient.mItemDesp2)
		{
			def = Global.mInterClient.mItemDesp2[typeID];
		}
		foreach (Waiting waiting in list)
		{
			waiting.callback(def, waiting.param);
		}
	}

	/// <summary>
	/// Whether the main character's reborn level and level reach the item's: a higher reborn level
	/// than needed always does, the same reborn level needs the level too.
	/// </summary>
	public static bool IsEnoughLevelToEquip(InterItemDef def)
	{
		InterCharacter character = Global.mInterClient.mMainCharacter;
		if (character.mRebornLevel != def.mNeedParam2)
		{
			return character.mRebornLevel > def.mNeedParam2;
		}
		return character.mLevel >= def.mNeedParam;
	}

	/// <summary>
	/// The NGUI colour code of an item quality: 0 white, 1 green, 2 blue, 3 purple, 4 red, 5 orange.
	/// </summary>
	public static string GetEffectColorCode(int quality)
	{
		switch (quality)
		{
		case 1:
			return "[00ff00]";
		case 2:
			return "[00b1ff]";
		case 3:
			return "[f100ff]";
		case 4:
			return "[ff0000]";
		case 5:
			return "[ff8400]";
		}
		return "[ffffff]";
	}

	/// <summary>
	/// The quality frame sprite of an item quality 1 to 5 (as GetEffectColorName); empty, no frame,
	/// for any other quality.
	/// </summary>
	public static string GetEffectColor(int quality)
	{
		if (quality < 1 || quality > 5)
		{
			return string.Empty;
		}
		return GetEffectColorName(quality);
	}

	/// <summary>
	/// The sprite name of the quality frame of an item quality, as the item widgets name it: eq0 to eq5.
	/// </summary>
	public static string GetEffectColorName(int quality)
	{
		return "eq" + quality;
	}
	/// <summary>
	/// The name of the equipment worn at a position (a negative key of mItems): -4 weapon, -6
	/// cloth, -8 helmet, -10/-11 rings, -12/-13 bracelets, -14 necklace, -16 wing, -18 belt,
	/// -20 boots; "装备" for the others.
	/// </summary>
	public static string Pos2TypeName(int pos)
	{
		switch (pos)
		{
		case -4:
			return "武器";
		case -6:
			return "衣服";
		case -8:
			return "头盔";
		case -10:
		case -11:
			return "戒指";
		case -12:
		case -13:
			return "护腕";
		case -14:
			return "项链";
		case -16:
			return "翅膀";
		case -18:
			return "腰带";
		case -20:
			return "鞋子";
		}
		return "装备";
	}
}

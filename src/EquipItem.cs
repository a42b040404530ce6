using InterMsg;
using UnityEngine;

/// <summary>
/// One gear slot of another player's inspect page: the worn item's icon and quality frame, or an
/// empty slot.
/// </summary>
public class EquipItem : MonoBehaviour
{
	public UITexture icon;

	public UISprite effect;

	/// <summary>
	/// The item worn in the slot; null when the slot is empty.
	/// </summary>
	public InterItem mItem;

	public void Init()
	{
		mItem = null;
		icon.mainTexture = null;
		effect.spriteName = string.Empty;
	}

	/// <summary>
	/// Shows item; its frame and icon come once its definition is known.
	/// </summary>
	public void SetEquipInfo(InterItem item)
	{
		mItem = item;
		EquipUtil.GetDesp(item.mTypeID, SetDesp);
	}

	private void SetDesp(InterItemDef def, object param)
	{
		// A slot emptied or given another item before the answer came keeps the newer state.
		if (mItem == null || def.mTypeID != mItem.mTypeID)
		{
			return;
		}
		effect.spriteName = EquipUtil.GetEffectColor(def.mQuality);
		Global.netload.LoadData("data/i/" + ToolsID2String.tran(def.mIconID) + ".png", LoadDone, def.mTypeID);
	}

	private void LoadDone(object retValue, object param)
	{
		byte[] data = (byte[])retValue;
		if (data == null || mItem == null || (int)param != mItem.mTypeID)
		{
			return;
		}
		icon.mainTexture = Global.byte2texture(data);
	}
}

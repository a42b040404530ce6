/// <summary>
/// Slot ids of the companion's extra equipment (rings, pendant, stone, compass, the four
/// enchantments, medal and rune), compared with an item's mPosition. Worn items have negative
/// positions and the companion's slots are the -2000xx ids (sjequipitem names -200004 to -200020);
/// no caller gives these ten, so they take the next free even ids, the four enchantments in a row.
/// </summary>
public enum ItemTypeEx
{
	SJ_RING = -200022,
	SJ_PENDANT = -200024,
	SJ_SHISHI = -200026,
	LINGHUN_LUOPAN = -200028,
	FUMO_1 = -200030,
	FUMO_2 = -200031,
	FUMO_3 = -200032,
	FUMO_4 = -200033,
	SJ_XUNZHANG = -200034,
	FUWEN = -200036,
}

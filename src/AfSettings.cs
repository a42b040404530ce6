/*
 * Each setting is stored in PlayerPrefs under a key spelled exactly like its property, so renaming
 * a property or its key string loses the values players have already saved. The bool settings go
 * through GetBool and SetBool, which store 1 or 0 as an int, while the percent settings store
 * their int as given. Nothing here calls PlayerPrefs.Save, so a write reaches disk only when Unity
 * saves PlayerPrefs itself, such as on a normal quit.
 */
using UnityEngine;

/// <summary>
/// The player's settings, kept in PlayerPrefs: which chat channels' voice messages play by
/// themselves, and when potions, town scrolls (Tp) and random scrolls (Rd) are used by themselves
/// (IsAutoUse_X: on or off; AutoUse_X_persents: at what percent of HP / MP left; SJ = the companion's).
/// Everything is off until set.
/// </summary>
public static class AfSettings
{
	/// <summary>
	/// The six voice switches are independent; each channel's flag is read on its own, and this
	/// class has no master switch over them.
	/// </summary>
	public static bool IsAutoPlay_NearbyVoice
	{
		get { return GetBool("IsAutoPlay_NearbyVoice"); }
		set { SetBool("IsAutoPlay_NearbyVoice", value); }
	}

	public static bool IsAutoPlay_WorldVoice
	{
		get { return GetBool("IsAutoPlay_WorldVoice"); }
		set { SetBool("IsAutoPlay_WorldVoice", value); }
	}

	public static bool IsAutoPlay_GroupVoice
	{
		get { return GetBool("IsAutoPlay_GroupVoice"); }
		set { SetBool("IsAutoPlay_GroupVoice", value); }
	}

	public static bool IsAutoPlay_GuildVoice
	{
		get { return GetBool("IsAutoPlay_GuildVoice"); }
		set { SetBool("IsAutoPlay_GuildVoice", value); }
	}

	public static bool IsAutoPlay_PrivateVoice
	{
		get { return GetBool("IsAutoPlay_PrivateVoice"); }
		set { SetBool("IsAutoPlay_PrivateVoice", value); }
	}

	public static bool IsAutoPlay_HornVoice
	{
		get { return GetBool("IsAutoPlay_HornVoice"); }
		set { SetBool("IsAutoPlay_HornVoice", value); }
	}

	/// <summary>
	/// These switches only say whether automatic use is on; the matching _persents value holds the
	/// threshold and keeps its value even while the switch is off.
	/// </summary>
	public static bool IsAutoUse_HpMdc
	{
		get { return GetBool("IsAutoUse_HpMdc"); }
		set { SetBool("IsAutoUse_HpMdc", value); }
	}

	public static bool IsAutoUse_MpMdc
	{
		get { return GetBool("IsAutoUse_MpMdc"); }
		set { SetBool("IsAutoUse_MpMdc", value); }
	}

	public static bool IsSJAutoUse_HpMdc
	{
		get { return GetBool("IsSJAutoUse_HpMdc"); }
		set { SetBool("IsSJAutoUse_HpMdc", value); }
	}

	public static bool IsSJAutoUse_MpMdc
	{
		get { return GetBool("IsSJAutoUse_MpMdc"); }
		set { SetBool("IsSJAutoUse_MpMdc", value); }
	}

	public static bool IsAutoUse_Tp
	{
		get { return GetBool("IsAutoUse_Tp"); }
		set { SetBool("IsAutoUse_Tp", value); }
	}

	public static bool IsAutoUse_Rd
	{
		get { return GetBool("IsAutoUse_Rd"); }
		set { SetBool("IsAutoUse_Rd", value); }
	}

	/// <summary>
	/// A value that was never saved reads as 0, which is PlayerPrefs.GetInt's default. The setter
	/// accepts any int, so values below 0 or above 100 are stored and returned unchanged.
	/// </summary>
	public static int AutoUse_HpMdc_persents
	{
		get { return PlayerPrefs.GetInt("AutoUse_HpMdc_persents"); }
		set { PlayerPrefs.SetInt("AutoUse_HpMdc_persents", value); }
	}

	public static int AutoUse_MpMdc_persents
	{
		get { return PlayerPrefs.GetInt("AutoUse_MpMdc_persents"); }
		set { PlayerPrefs.SetInt("AutoUse_MpMdc_persents", value); }
	}

	public static int AutoUse_SJHpMdc_persents
	{
		get { return PlayerPrefs.GetInt("AutoUse_SJHpMdc_persents"); }
		set { PlayerPrefs.SetInt("AutoUse_SJHpMdc_persents", value); }
	}

	public static int AutoUse_SJMpMdc_persents
	{
		get { return PlayerPrefs.GetInt("AutoUse_SJMpMdc_persents"); }
		set { PlayerPrefs.SetInt("AutoUse_SJMpMdc_persents", value); }
	}

	public static int AutoUse_Tp_persents
	{
		get { return PlayerPrefs.GetInt("AutoUse_Tp_persents"); }
		set { PlayerPrefs.SetInt("AutoUse_Tp_persents", value); }
	}

	public static int AutoUse_Rd_persents
	{
		get { return PlayerPrefs.GetInt("AutoUse_Rd_persents"); }
		set { PlayerPrefs.SetInt("AutoUse_Rd_persents", value); }
	}

	/// <summary>
	/// Only a stored 1 reads as true: a missing key gives 0, and any other stored int, such as 2,
	/// also reads as false.
	/// </summary>
	private static bool GetBool(string key)
	{
		return PlayerPrefs.GetInt(key) == 1;
	}

	private static void SetBool(string key, bool value)
	{
		// Writes 1 for true and 0 for false, the only values GetBool tells apart.
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}
}

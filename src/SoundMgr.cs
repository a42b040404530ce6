using UnityEngine;

/// <summary>
/// Plays the game's sounds by name on a channel. This build has no audio device, so a sound is
/// only looked up among the resources and not heard.
/// </summary>
public class SoundMgr
{
	public static readonly SoundMgr Instance = new SoundMgr();

	public void PlaySound(SoundLayer layer, string name, float volume = 1f, float delay = 0f)
	{
		Resources.Load("Sound/" + name);
	}
}

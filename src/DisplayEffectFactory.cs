using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the skill effects on the map: Play starts an effect (TheInit, then start) and each frame
/// every running effect gets its TheUpdate, until DestroyTheEnd ends it. One lives on the game
/// scene's object. SkillCDMsg is the message of a skill's cooldown starting
/// (MsgCodeDefine.BeginSkillCD): skillType is the skill id, cdTime the seconds.
/// </summary>
public class DisplayEffectFactory : MonoBehaviour
{
	public class SkillCDMsg
	{
		public int skillType;
		public float cdTime;
	}

	private static List<DisplayEffect> mEffects = new List<DisplayEffect>();

	public static void Play(DisplayEffect effect)
	{
		effect.TheInit();
		effect.start();
		mEffects.Add(effect);
	}

	private void Update()
	{
		foreach (DisplayEffect effect in mEffects.ToArray())
		{
			if (!effect.mDestroyed)
			{
				effect.TheUpdate();
			}
		}
		mEffects.RemoveAll(e => e.mDestroyed);
	}
}

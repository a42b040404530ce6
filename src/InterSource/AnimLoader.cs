using System.Collections.Generic;
using UnityEngine;

namespace InterSource
{
	/// <summary>
	/// Loads frame animations from the game's resources: each is a prefab holding a sprite
	/// collection whose sprites are the frames. Loaded ones are kept by path; a path with no such
	/// prefab gives null.
	/// </summary>
	public class AnimLoader
	{
		private Dictionary<string, DisplayAnim> mAnims = new Dictionary<string, DisplayAnim>();

		/// <summary>
		/// The animation at path (such as "ch/" + a title id). The two flags are passed by the
		/// callers and change nothing here.
		/// </summary>
		public DisplayAnim LoadAnim(string path, bool flag, bool flag2)
		{
			DisplayAnim anim;
			if (!mAnims.TryGetValue(path, out anim))
			{
				GameObject go = Resources.Load(path) as GameObject;
				tk2dSpriteCollectionData frames = go != null ? go.GetComponent<tk2dSpriteCollectionData>() : null;
				if (frames == null)
				{
					return null;
				}
				anim = new DisplayAnim(frames);
				mAnims[path] = anim;
			}
			return anim;
		}
	}
}

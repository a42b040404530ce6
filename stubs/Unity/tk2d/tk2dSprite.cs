// Stand-in for the 2D Toolkit plug-in: tk2dSprite and tk2dSpriteCollectionData (sprite names only, nothing is drawn).
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour
{
	// The names of the sprites in the collection, in order.
	public List<string> spriteNames = new List<string>();

	public int Count
	{
		get { return spriteNames.Count; }
	}
}

public class tk2dSprite : MonoBehaviour
{
	public tk2dSpriteCollectionData Collection;

	// The name of the sprite shown, as last set.
	public string spriteName { get; private set; }

	public void SetSprite(string name)
	{
		spriteName = name;
	}

	public void SetSprite(tk2dSpriteCollectionData newCollection, string name)
	{
		Collection = newCollection;
		spriteName = name;
	}
}

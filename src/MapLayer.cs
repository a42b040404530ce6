using System.Collections.Generic;

/// <summary>
/// A layer of the map: the display objects on it, by ghost id.
/// </summary>
public class MapLayer
{
	public Dictionary<uint, DisplayObjectPlayer> mObjects = new Dictionary<uint, DisplayObjectPlayer>();

	/// <summary>
	/// The display object of the ghost id, or null when it is not on this layer.
	/// </summary>
	public DisplayObjectPlayer find_object(uint id)
	{
		DisplayObjectPlayer obj;
		mObjects.TryGetValue(id, out obj);
		return obj;
	}
}

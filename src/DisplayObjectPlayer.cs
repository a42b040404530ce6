using UnityEngine;

/// <summary>
/// A player shown on the map: the name over its head among what it keeps.
/// </summary>
public class DisplayObjectPlayer : MonoBehaviour
{
	public string mName;
}

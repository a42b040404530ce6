using UnityEngine;

/// <summary>
/// The ground of the map being shown: initflag is 2 once the map has loaded, and
/// mMapLodingEnterMap is true while the enter-map loading runs.
/// </summary>
public class MapGround : MonoBehaviour
{
	public int initflag;
	public bool mMapLodingEnterMap;
}

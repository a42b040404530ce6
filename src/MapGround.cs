using UnityEngine;

/// <summary>
/// The ground of the map being shown: initflag is 2 once the map has loaded, and
/// mMapLodingEnterMap is true while the enter-map loading runs. DisplayMap makes it on map entry,
/// loading (initflag 1); the engine draws it, so it is ready on its first frame, and then ends the
/// loading overlay (32850).
/// </summary>
public class MapGround : MonoBehaviour
{
	public int initflag;
	public bool mMapLodingEnterMap;

	void Start()
	{
		initflag = 2;
		AFEngine.MsgDispatch.SendMsg(32850, null);
	}
}

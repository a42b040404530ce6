using UnityEngine;

/// <summary>
/// The overlay shown while a map loads (its prefab is MapLoading/Prefab/MapLoadingPanel, made by
/// CameraEffect). StartLoading marks the ground as loading the map; StopLoading ends the overlay
/// through mCameraEffect.DestroyMapLoading once the ground has loaded (initflag 2, or no ground).
/// </summary>
public class MapLoading : MonoBehaviour
{
	public CameraEffect mCameraEffect;

	private bool mStopping;

	public void StartLoading()
	{
		mStopping = false;
		if (DisplayMap.mGround != null)
		{
			DisplayMap.mGround.mMapLodingEnterMap = true;
		}
	}

	public void StopLoading()
	{
		mStopping = true;
		Update();
	}

	private void Update()
	{
		if (mStopping && (DisplayMap.mGround == null || DisplayMap.mGround.initflag == 2))
		{
			mStopping = false;
			mCameraEffect.DestroyMapLoading();
		}
	}
}

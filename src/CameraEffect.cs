/*
 * Shows and removes a map loading panel and shakes the camera in response to dispatched messages.
 * Start registers handlers for the load, quit and shake messages, and OnDestroy removes them. A
 * load message creates the panel under MainPanel once. A quit message waits a frame and tells the
 * panel to stop loading. DestroyMapLoading or Over then restores camera size, destroys the panel
 * and resumes pending DisplayMap actions such as cross-map pathfinding or auto fight. An NPC sound
 * queued through DelyPlayNpcSound, NpcName and NpcPos plays when Over runs.
 */
using UnityEngine;
using System.Collections;
using System.Xml.Serialization;
using DG.Tweening;
using DG.Tweening.Core;
using AFEngine;

public class CameraEffect : MonoBehaviour 
{
    /// <summary>
    /// Message ids are matched by value in MsgDispatch, so changing one unbinds the handler from
    /// its senders.
    /// </summary>
    private const int MsgLoadMap = 32849;
    private const int MsgQuitMap = 32850;
    private const int MsgCameraShake = 32880;
    private const int MsgFightComplete = 32899;
    private const int MsgOpenMainPanel = 32820;

    public Camera GameCamera;
    public BlurEffect blur;
    public bool showLoading = false;
    public bool bool_Twirl = false;
    public bool DelyPlayNpcSound = false;
    public string NpcName = string.Empty;
    public static int mNPCID = 0;
    public Transform MainPanel;
    public XmlDataParse _XmlDataParse;
    public Vector3 NpcPos = Vector3.zero;

    private GameObject MapLoading = null;
    private MapLoading mMapLoading;

    void Start()
    {
        MsgDispatch.AddListener(MsgLoadMap, OpenMapLoading);
        MsgDispatch.AddListener(MsgQuitMap, QuitMapLoading);
        MsgDispatch.AddListener(MsgCameraShake, CameraShake);
    }

    void OnDestroy()
    {
        MsgDispatch.RemoveListener(MsgLoadMap, OpenMapLoading);
        MsgDispatch.RemoveListener(MsgQuitMap, QuitMapLoading);
        MsgDispatch.RemoveListener(MsgCameraShake, CameraShake);
    }

    void OpenMapLoading(object param)
    {
        StartInstantiate();
    }

    void QuitMapLoading(object param)
    {
        InMap();
    }

    void CameraShake(object param)
    {
        Shake();
    }

    public void StartInstantiate()
    {
        // showLoading keeps a second load message from creating another panel until Over clears
        // it.
        if (!showLoading)
        {
            showLoading = true;
            if (MapLoading == null)
            {
                MapLoading = (GameObject)Instantiate(Resources.Load("MapLoading/Prefab/MapLoadingPanel"));
                mMapLoading = MapLoading.GetComponent<MapLoading>();
                // The panel gets a back-reference to this component.
                mMapLoading.mCameraEffect = this;
                // Parenting under MainPanel and then resetting local scale and position places the
                // panel at the parent's origin at unit scale.
                MapLoading.transform.parent = MainPanel;
                MapLoading.transform.localScale = Vector3.one;
                MapLoading.transform.localPosition = Vector3.zero;
                mMapLoading.StartLoading();
            }
        }
    }

    public void Shake()
    {
        iTween.ShakeRotation(Camera.main.gameObject, iTween.Hash("z", 1.5, "time", 0.5f, "LoopType", "pingPong"));
        // Invoke finds StopShake by name, so renaming that method silently drops the reset. The
        // 0.5 second delay matches the tween time.
        Invoke("StopShake", 0.5f);
    }

    void StopShake()
    {
        iTween.Stop(Camera.main.gameObject, false);
        gameObject.transform.eulerAngles = Vector3.zero;
    }

    IEnumerator InWait()
    {
        while (blur.iterations <= 0)
        {
            blur.iterations--;
            yield return false;
        }
        Over();
    }

    IEnumerator OutWait()
    {
        while (blur.iterations >= 3)
        {
            blur.iterations++;
            yield return false;
        }
        blur.iterations = 3;
    }

    public void InMap()
    {
        StartCoroutine(MoveIn());
    }

    IEnumerator MoveIn()
    {
        // Yielding a bool pauses the coroutine for one frame, whatever its value.
        yield return MapLoading != null;
        if (mMapLoading != null)
        {
            mMapLoading.StopLoading();
        }
    }

    /// <summary>
    /// 销毁遮挡加载层
    /// </summary>
    public void DestroyMapLoading()
    {
        // The stored camera size is applied only when it is nonzero.
        if (DisplayMap.GameCameraSize != 0)
        {
            Camera.main.orthographicSize = DisplayMap.GameCameraSize;
        }
        if (DisplayMap.mGround != null)
        {
            DisplayMap.mGround.mMapLodingEnterMap = false;
        }
        Over();
    }

    public void Over()
    {
        if (DisplayMap.mIsFlyTo)
        {
            DisplayMap.mIsFlyTo = false;
            AFEngine.MsgDispatch.SendMsg(MsgFightComplete, null, false);
        }
        if (MapLoading != null)
        {
            Destroy(MapLoading);
            AFEngine.MsgDispatch.SendMsg(MsgOpenMainPanel, true, false);
        }
        // Clearing showLoading and MapLoading lets the next load message create a fresh panel.
        showLoading = false;
        MapLoading = null;
        DisplayMap.mIsStopDoingSth = false;
        // Cross-map pathfinding takes precedence, so the fly-to-fight branch runs only when no
        // cross-map route is pending.
        if (DisplayMap.mIsCrossAuto)
        {
            DisplayMap.CrossAutoFindRoad(DisplayMap.mLastFindMap,
                                     DisplayMap.mLastFindMapX,
                                     DisplayMap.mLastFindMapY,
                                     DisplayMap.mLastFindTargetName,
                                     DisplayMap.mWalk,
                                     DisplayMap.mFlyToFight,
                                     false,
                                     2);
        }
        else if (DisplayMap.mFlyToFight)
        {
            DisplayMap.mFlyToFight = false;
            DisplayMap.mAutoFightState = 2;
            DisplayMap.mStartFindTarget = true;
        }
        // The queued NPC sound plays once, and its fields are reset so it does not repeat on the
        // next call to Over.
        if (DelyPlayNpcSound)
        {
            _XmlDataParse.PlayNpcSound(NpcName, NpcPos);
            DelyPlayNpcSound = false;
            NpcName = string.Empty;
            NpcPos = Vector3.zero;
        }
    }
}

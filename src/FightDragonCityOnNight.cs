/*
 * Shows the result panel of a timed instance. Init deserializes the server result from the stream,
 * fills in own rank and score, starts the countdown and spawns one rank row per entry. Update
 * redraws the remaining seconds every half second, and OnSure sends the fly request. While the
 * panel is enabled, a map-enter message closes the menu.
 */
using UnityEngine;
using AFEngine;
using Copy;
using System.IO;
using System.Collections.Generic;

public class FightDragonCityOnNight : CustomBehavior
{
    public GameObject mRankList;
    public Transform mGrid;

    public UILabel mMyRankingLab;
    public UILabel mMyIntergralLab;
    public UILabel mLeftTimeLab;

    private float timeCounter;
    private int curTime = 0;
    private float dealTime = 0.5f;

    void OnEnable()
    {
        MsgDispatch.AddListener((int)ServiceMsgID.MSG_M_C_I_MapEnter, OnMapEnter);
    }

    void OnDisable()
    {
        MsgDispatch.RemoveListener((int)ServiceMsgID.MSG_M_C_I_MapEnter, OnMapEnter);
    }

    void OnMapEnter(object param=null)
    {
        UIManager.GetInstance().Close("afmenu");
    }

    void Update()
    {
        if (curTime > 0)
        {
            // This runs in unscaled time, where the item countdowns multiply by timeScale, so the
            // tick here runs against game slow-down.
            timeCounter -= Time.unscaledDeltaTime;
            dealTime -= Time.unscaledDeltaTime;

            if (dealTime <= 0)
            {
                dealTime = 0.5f;
                // Rounding up keeps a partial second on screen, so 4.2 seconds left shows 5. Once
                // the counter reaches 0 or below, curTime is no longer positive and the outer
                // check stops the tick.
                curTime = Mathf.CeilToInt(timeCounter);
                mLeftTimeLab.text = curTime.ToString() + "秒";
            }
            
        }

    }


    public override void Init(System.Object param)
    {
        Stream aStream = (Stream)param;
        Msg_S_C_Copy_Yzbl_Result aRecSmgList = Global.ProtoDeserialize<Msg_S_C_Copy_Yzbl_Result>(aStream);
        mMyRankingLab.text = aRecSmgList.nSelfRank.ToString();
        mMyIntergralLab.text = aRecSmgList.nSelfScore.ToString();
        // timeCounter holds the fractional countdown and curTime the whole seconds shown; a value
        // of 0 or less leaves Update idle from the start.
        timeCounter = curTime = aRecSmgList.nOutTime;
        mLeftTimeLab.text = curTime.ToString() + "秒";

        List<sCopyMsgYzblRankInfo> ranklist = aRecSmgList.rankList;
        for (int i = 0; i < ranklist.Count; i++)
        {
            GameObject rank = GameObject.Instantiate(mRankList) as GameObject;
            RankList ranklistconllar=rank.GetComponent<RankList>();
            rank.transform.parent = mGrid;
            rank.transform.localScale = Vector3.one;
            // Rows are stacked 70 units apart below the grid origin in list order, so the third
            // row sits at y -140.
            rank.transform.localPosition = new Vector3(0, -70 * (i), 0);
            ranklistconllar.SetData(ranklist[i].nRank, ranklist[i].strPlayerName, ranklist[i].nLevel, ranklist[i].nJob, ranklist[i].nScore);
        }

    }

    public void OnSure()
    {
        Global.mInterClient.Fly("any", 0, 0, 1,string.Empty,10);
    }
}

/*
 * Shows a popup for a change in combat power. Init clears any earlier run and writes the
 * difference into Label2. It then slides the object over 0.2 s to a spot offset from
 * Global.mRTAnchor and turns on the effect when the slide ends. AlphaDown then waits 1.5 s, fades
 * the panel out and destroys the object. UpAnim and DownAnim move mOldAllce toward mNewAllce by
 * mChangeDif each call and cancel their own repeated invoke when they reach it.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class PowerAnimation : MonoBehaviour {

    public UIPanel mMyPanel;             //自己的panel      

    public GameObject mEffect;           //特效
    public UILabel Label2;               //战力变化值

    int mOldAllce = 0;//原来的值
    int mNewAllce = 0;//新的值
    int mDifference = 0;//差值
    int mChangeDif = 1;//值变化的单位，值越大速度越快
    public void Init(int oldAllce, int newAllce)
    {
        ReSetAll();
        mOldAllce = oldAllce;
        mNewAllce = newAllce;
        mDifference = newAllce - oldAllce;

        Label2.text = mDifference.ToString();

        // Mirrors the anchor's x and offsets both axes. An anchor at (640, 360) gives the target
        // (-260, 170).
        Vector3 vector = new Vector3((-Global.mRTAnchor.transform.localPosition.x + 380f), (Global.mRTAnchor.transform.localPosition.y - 190f), 0);
        Tweener t = transform.DOLocalMove(vector, 0.2f);
        t.SetEase(Ease.Linear);
        t.OnComplete(ShowEffect);

        StartCoroutine(AlphaDown());
    }

    void ShowEffect()
    {
        mEffect.SetActive(true);
    }

    /// <summary>
    /// 向上加载战力动画
    /// </summary>
    void UpAnim()
    {
        // With old 10, new 12 and a step of 1, the calls give 11, then 12, then 13. Since 13 is
        // past 12, it is clamped to 12 and the invoke is cancelled.
        mOldAllce += mChangeDif;
        if (mOldAllce > mNewAllce)
        {
            CancelInvoke("UpAnim");
            mOldAllce = mNewAllce;

            CancelInvoke("AlphaDown");
            InvokeRepeating("AlphaDown", 1.0f, 0.01f);  //淡出效果
        }
        Label2.text = Mathf.Abs(mDifference).ToString();
    }

    /// <summary>
    /// 降低战力动画
    /// </summary>
    void DownAnim()
    {
        mOldAllce -= mChangeDif;

        if (mOldAllce < mNewAllce)
        {
            CancelInvoke("DownAnim");
            mOldAllce = mNewAllce;

            CancelInvoke("AlphaDown");
            InvokeRepeating("AlphaDown", 1.0f, 0.01f);
        }

        Label2.text = "-" + Mathf.Abs(mDifference);
    }

    //splash淡出效果

    System.Collections.IEnumerator AlphaDown()
    {
        yield return new WaitForSeconds(1.5f);

        while (mMyPanel.alpha > 0.0f)
        {
            // Alpha drops by 0.1 per frame, so a fade from 1.0 takes about ten frames before the
            // object is destroyed.
            mMyPanel.alpha -= 0.1f;

            if (mMyPanel.alpha <= 0.0f)
            {
                mMyPanel.alpha = 0.0f;
                //淡出结束后删除这个脚本gameobject
                Destroy(this.gameObject);
            }
            yield return null;
        }
    }

    void SetPos()
    {


    }

    /// <summary>
    /// 重置本次攻击力改变数据
    /// </summary>
    void ReSetAll()
    {
        // Stopping coroutines first keeps a fade left over from an earlier Init from destroying
        // the object during the new run.
        StopAllCoroutines();
        mOldAllce = mNewAllce = mDifference = 0;
        Label2.text = string.Empty;
        mMyPanel.alpha = 1.0f;
    }

}

/*
 * Shows a timed progress-bar loading screen when one of four named functions opens, choosing the
 * background sprite by function name. Init starts a coroutine that fills the bar over
 * m_loadingTime seconds, then invokes the callback and closes the panel. OpenAnimParam carries the
 * name and callback into Init, and AnimCallback wraps an Action that may be null.
 */
using System;
using System.Collections;
using UnityEngine;

public class FunctionOpenAnimPanel : CustomBehavior
{
    public GameObject m_normalLoading;
    public UIProgressBar m_progressBar;
    public UISprite m_progressBarBg;
    public Transform m_progressBarThumb;
    /// <summary>
    /// Seconds to fill the bar; zero or below skips the loop and fires the callback at once.
    /// </summary>
    public float m_loadingTime;

    public override void Init(object param)
    {
        base.Init(param);
        if (param is OpenAnimParam)
        {
            OpenAnimParam openParam = param as OpenAnimParam;
            // Names outside the four cases start no loading, so the panel is not closed by
            // Loading.
            switch (openParam.function)
            {
            case "神将":
                m_progressBarBg.spriteName = "fun_shenjiang";
                m_normalLoading.gameObject.SetActive(true);
                // For this name, any callback passed in is replaced by one that calls SQCtrl's
                // Open_Slave.
                openParam.callback = new AnimCallback(() => { SQCtrl.Instance.Open_Slave(); });
                StartCoroutine(Loading(this.m_loadingTime, openParam.callback));
                break;
            case "翅膀":
                m_progressBarBg.spriteName = "fun_chibang";
                m_normalLoading.gameObject.SetActive(true);
                StartCoroutine(Loading(this.m_loadingTime, openParam.callback));
                break;
            case "神器" :
                m_progressBarBg.spriteName = "fun_shenqi";
                m_normalLoading.gameObject.SetActive(true);
                StartCoroutine(Loading(this.m_loadingTime, openParam.callback));
                break;
            case "坐骑" :
                m_progressBarBg.spriteName = "fun_zuoqi";
                m_normalLoading.gameObject.SetActive(true);
                StartCoroutine(Loading(this.m_loadingTime, openParam.callback));
                break;
            }
        }
    }

    IEnumerator Loading(float time, AnimCallback callback)
    {
        float addup = 0;
        while(addup < time)
        {
            addup += Time.deltaTime * Time.timeScale;
            float precent = addup / time;
            this.m_progressBar.value = precent;
            // The thumb runs from 0 to 256 local units; the last frame can overshoot, e.g. a
            // fraction of 1.02 puts it near 261.
            this.m_progressBarThumb.localPosition = new Vector3(256 * precent, 0);
            yield return null;
        }

        if (callback != null)
        {
            callback.Invoke();
        }

        // The callback runs before closing, while the panel still exists.
        UIManager.GetInstance().Close("functionopenanimpanel");
    }

    void OnDestroy()
    {
        // Releases the map freeze however the panel is destroyed.
        DisplayMap.mIsFreezing = false;
    }
}

public class OpenAnimParam
{
    public string function;
    public AnimCallback callback;

    public OpenAnimParam(string function, AnimCallback callback)
    {
        this.function = function;
        this.callback = callback;
    }
}

public class AnimCallback
{
    private Action callback;

    public AnimCallback(Action callback)
    {
        this.callback = callback;
    }

    public void Invoke()
    {
        // A null action makes Invoke do nothing.
        if (this.callback != null) this.callback();
    }
}

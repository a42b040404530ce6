/*
 * Runs the gift-code panel. Awake loads the background image, and bgLoaded records success so Show
 * can decide whether the loading cover is still needed. Exchanging a code starts a coroutine that
 * posts the player name, the trimmed code and the server id to a gift endpoint. It then parses the
 * JSON object found in the reply. Code 1 calls RefreshGift after 0.1 seconds, and any other code
 * shows the server's message.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
public class WelfareSystem_ExchangeCodeSystem : CustomBehavior
{
    //礼包码输入
    public UIInput codeinput;

    public UITexture BGTexture;
    public GameObject All;
    public GameObject loading;
    bool bgLoaded;
    void Awake()
    {
        string url = "data/subassembly/wel_num_pic.png";
        Global.netload.LoadData(url, LoadDone);
    }
    void LoadDone(object retValue, object param)
    {
        byte[] bytes = (byte[])retValue;

        if (bytes != null)
        {
            Texture2D texture = Global.byte2texture(bytes);
            if (texture != null)
            {
                BGTexture.mainTexture = texture;
                loading.SetActive(false);
                bgLoaded = true;
                texture = null;
            }

            bytes = null;
        }
    }
    public override void Init(object param)
    {
        Show();
    }

    public void Show()
    {
        codeinput.value = string.Empty;
        gameObject.SetActive(true);
        // loading is cleared only by the background texture callback from Awake. If that load
        // already finished, reopening the panel leaves it hidden.
        loading.SetActive(!bgLoaded);
        All.SetActive(true);
    }

    void Hide()
    {
        gameObject.SetActive(false);
    }

    public void BtnExhangeClick()
    {
        Global.OpenCloseSound();
        // An empty field shows an alert and returns without sending a request.
        if (string.IsNullOrEmpty(codeinput.value))
        {
            Global.Alert("请输入激活码");
            return;
        }
        StartCoroutine(GET());
    }
    IEnumerator GET()
    {
        if (Global.mInterClient == null)
            yield return null;
        WWWForm form = new WWWForm();
        form.AddField("name", Global.mInterClient.mMainCharacter.mName);
        form.AddField("code", codeinput.value.Trim());
        form.AddField("serverid", DisplayMap.mServerId);
        string url = string.Empty;
        // Replaces the last path segment of Global.server with "gift", so "a/b/c" becomes
        // "a/b/gift". Without a slash, it falls back to http on the best IP.
        if (!string.IsNullOrEmpty(Global.server) && Global.server.Contains("/"))
        {
            url = Global.server.Substring(0, Global.server.LastIndexOf("/")) + "/gift";
        }
        else
        {
            url = "http://" + Global.GetBestIP() + "/gift";
        }
        WWW getData = new WWW(url, form);
        yield return getData;
        if (getData.error != null)
        {
            Global.Alert("礼包领取失败!");
        }
        else
        {
            if (getData.text != null && !string.IsNullOrEmpty(getData.text))
            {
                // Parses only the text from the first "{" to the last "}", ignoring anything
                // around it. If either brace is missing, nothing is parsed and nothing is shown.
                string str = GetBetween(getData.text, "{", "}");
                if (!string.IsNullOrEmpty(str))
                {
                    try
                    {
                        JsonData jd = JsonMapper.ToObject(str);
                        int code = (int)jd["code"];
                        string msg = (string)jd["msg"];
                        if (code == 1)
                        {
							Invoke("RefreshGift",0.1f);
                        }
                        else
                        {
                            Global.Alert(msg);
                        }
                    }
                    catch (System.Exception exception)
                    {
                        // A JSON or cast error is only logged, and no alert appears.
                        Debug.LogError(exception.Message);
                    }

                }

            }
        }

        if (getData != null)
        {
            if (getData.assetBundle != null)
            {
                getData.assetBundle.Unload(false);
            }
            getData = null;
        }

    }
	public void RefreshGift()
	{
		// Hides the shared JiaZai object when UIMsgReceive exists, then asks the client to refresh
		// gifts.
		if(UIMsgReceive.instance!=null)
			UIMsgReceive.instance.JiaZai.SetActive(false);
		Global.mInterClient.FreshGift ();
	}
    //截取字符串里的信息
    string GetBetween(string src, string start, string end)
    {
        // Returns null when start or end is absent, or when the last end comes before the first
        // start. For example, "x{a}{b}y" gives "{a}{b}".
        string ret = null;
        int first = src.IndexOf(start);
        if (first > -1)
        {
            int second = src.LastIndexOf(end);
            if (second > -1)
            {
                int length = second - first + 1;
                if (length > 0)
                {
                    ret = src.Substring(first, length);
                }
            }
        }
        return ret;
    }
}

/*
 * A number-picker dialog. Create clones a prefab, fills its labels, count range, icon and optional
 * unit price, and stores the callback; Unity's Start then sizes the slider, refreshes the view and
 * loads the icon. The +, - and slider handlers move nowNumber within 1..maxNumber, and RefreshView
 * mirrors it into the label, slider and total price. OnEnter hands nowNumber to the callback
 * before destroying the panel.
 */
using UnityEngine;
using AFEngine;

public class SelectNumberPanel : MonoBehaviour
{
    public UILabel title;
    public UILabel descption;
    public UILabel number;
    public UILabel GoodName;
    public UITexture itemIcon;
    public UISprite itemEffect;

    public UISlider slider;

    //是否显示价格
    public GameObject isShowVcion;
    public UISprite vcionIcon;
    public UISprite suoIcon;
    public UILabel vcionNmber;
    //合并后价格
    public UISprite vcionIcon2;
    public UISprite suoIcon2;
    public UILabel vcionTotal;
    public Shader iconShader;

    /// <summary>
    /// Unit price, which RefreshView multiplies by nowNumber for the total.
    /// </summary>
    private int nowVcionNumber = 0;
    private int nowNumber = 0;
    private int maxNumber = 0;
	//itemicon
	private int curItemID = 0;
    /// <summary>
    /// 窗口操作回调
    /// </summary>
    /// <param name="number">当前所选择的道具数量</param>
    public delegate void OnEnterCallBack(int number);
    private OnEnterCallBack CALLBACK = null;

    /// <summary>
    /// Without a texture, the icon is loaded later in Start from itemID's definition; with one, its
    /// texture is shared and AutoRelease is turned off. With no parent transform, the panel goes
    /// under the global windows root at the origin.
    /// </summary>
    public static SelectNumberPanel Create(SelectNumberPanel panelResource, string title, string descption, int maxNumber, int nowNumber, string effectColor, string goodName, Transform tran, OnEnterCallBack callBack, UITexture Tex = null, bool isShowPrice = false, int priceType = 0, int vcionNumber = 0, int itemID = 0)
    {
        SelectNumberPanel panel = Instantiate(panelResource) as SelectNumberPanel;
        panel.title.text = title;
        panel.descption.text = descption;
        panel.maxNumber = maxNumber;
        panel.nowNumber = nowNumber;
        if(Tex == null)
        {
            panel.itemIcon.AutoRelease = true;
			panel.curItemID = itemID;
        }else
        {
            panel.itemIcon.AutoRelease = false;
            panel.itemIcon.mainTexture = Tex.mainTexture;
        }
        panel.itemIcon.width = Equip.nIconSizeW;
        panel.itemIcon.height = Equip.nIconSizeH;
        panel.itemEffect.spriteName = effectColor;
        panel.GoodName.text = goodName;
        if (tran != null)
        {
            panel.transform.parent = tran;
            panel.transform.position = tran.position;
        }
        else
        {
            panel.transform.parent = Global.uiMsgReceive.Windows.transform;
            panel.transform.position = Vector3.zero;
        }
        panel.transform.localScale = Vector3.one;
        panel.CALLBACK = callBack;
        if (isShowPrice)
        {
            panel.isShowVcion.SetActive(true);
            //市场价格类型替换
            if (priceType == 1)//金元宝价格
            {
                panel.vcionIcon.spriteName = panel.vcionIcon2.spriteName = "yuanbao";
                panel.suoIcon.enabled = panel.suoIcon2.enabled = false;
            }else if (priceType == 2)//绑定元宝
            {
                panel.vcionIcon.spriteName = panel.vcionIcon2.spriteName = "yuanbao";
                panel.suoIcon.enabled = panel.suoIcon2.enabled = true;
            }
            if (priceType == 0)//金币价格
            {
                panel.vcionIcon.spriteName = panel.vcionIcon2.spriteName = "jinbi";
                panel.suoIcon.enabled = panel.suoIcon2.enabled = false;
            }
            else if (priceType == 3)//绑定金币
            {
                panel.vcionIcon.spriteName = panel.vcionIcon2.spriteName = "jinbi";
                panel.suoIcon.enabled = panel.suoIcon2.enabled = true;
            }
            panel.nowVcionNumber = vcionNumber;
            // The format "#,###" renders 0 as an empty string, so zero is written explicitly;
            // RefreshView does the same for the total.
            panel.vcionNmber.text = (vcionNumber== 0)?"0": vcionNumber.ToString("#,###");
        }else
        {
            panel.isShowVcion.SetActive(false);
        }
        return panel;
    }
    /// <summary>
    /// Loads the icon asynchronously by the definition's mIconID; an id with no definition loads
    /// nothing.
    /// </summary>
    void GetTex(int itemID)
    {
        lock (Global.mInterClient.mItemDesp2)
        {
            if (Global.mInterClient.mItemDesp2.ContainsKey(itemID))
            {
                string TexName = ToolsID2String.tran(Global.mInterClient.mItemDesp2[itemID].mIconID);
                string itemIconPath = "data/i/" + TexName + ".png";
                Global.netload.LoadData(itemIconPath, LoadDone, null);
            }
        }
    }
    /// <summary>
    /// Null data or a failed conversion leaves the current icon in place.
    /// </summary>
    void LoadDone(object retValue, object param)
    {
        byte[] texdata = (byte[])retValue;
        if (texdata == null)
        {
            return;
        }
        Texture2D tex = Global.byte2texture(texdata);
        if (tex == null)
        {
            return;
        }
        itemIcon.mainTexture = tex;
    }

	/// <summary>
	/// Setting numberOfSteps to maxNumber + 1 gives one slider position for each count from 0 to
	/// maxNumber. Start runs after Create has set the fields, so the values used here are already
	/// filled in.
	/// </summary>
	void Start()
	{
		//初始化数量
        slider.numberOfSteps = maxNumber + 1;
		//刷新显示
		RefreshView();
		itemIcon.shader = iconShader;
		GetTex(curItemID);
	}
	
    /// <summary>
    /// 关闭按钮响应
    /// </summary>
    public void OnClose()
    {
        PlaySound();
        Destroy(gameObject);
    }

    /// <summary>
    /// +按钮响应
    /// </summary>
    public void OnAdd()
    {
        PlaySound();
        if (nowNumber < maxNumber)
        {
            ++nowNumber;
        }
        RefreshView();
    }
    /// <summary>
    /// -按钮响应
    /// </summary>
    public void OnCut()
    {
        PlaySound();
        if (nowNumber > 1)
        {
            --nowNumber;
        }
        RefreshView();
    }

    /// <summary>
    /// 确定按钮响应
    /// </summary>
    public void OnEnter()
    {
        // A count of zero is ignored. Otherwise the callback runs before the panel is destroyed.
        PlaySound();
        if (nowNumber == 0)
        {
            return;
        }

        CALLBACK(nowNumber);
        OnClose();
    }

    /// <summary>
    /// 进度条数值变更
    /// </summary>
    public void OnValueChange()
    {
        // Example: maxNumber 4 and slider 0.6 gives round(2.4) = 2. Position 0 is raised to 1.
        nowNumber = (int)Mathf.RoundToInt(slider.value * maxNumber);
        if (nowNumber == 0)
        {
            nowNumber = 1;
        }
        RefreshView();
    }
    private void RefreshView()
    {
        number.text = nowNumber.ToString();
        // Float division maps the count back onto the slider's 0..1 range.
        slider.value = (nowNumber * 1.0f) / maxNumber;
        vcionTotal.text = (nowVcionNumber * nowNumber == 0) ? "0" : (nowVcionNumber * nowNumber).ToString("#,###");
    }

    public void PlaySound()
    {
        Global.OpenCloseSound();
    }
}

/*
 * Shows one activity row: its title, a progress count coloured red until complete, the points it
 * gives, and an icon loaded by name. Either a go button or a finish mark is shown, depending on
 * completion. Init skips redrawing when it receives the data already shown. The go button either
 * opens a menu window chosen from the row's title fields or sends a fly-to request naming the main
 * title.
 */
using UnityEngine;

public class WelfareSystem_ActivityValueSystem_Item : MonoBehaviour
{
    public UITexture ico;
    public GameObject Loading;
    public UILabel TitleLabel;
    public UILabel ProgressLabel;
    public Vector3 ProgressLabelInitPostion;
    public UILabel ActivityValueCanGetLabel;
    public GameObject Btn_GO;
    public GameObject FinishMark;
    FuLiPackageMsg.sActivityInfo datatemp;
    public void Init(FuLiPackageMsg.sActivityInfo datatemp)
    {
        if (this.datatemp == datatemp)
        {
            return;
        }
        this.datatemp = datatemp;
        StartInit();
    }
    void StartInit()
    {
        // Clears the previous icon and shows Loading until LoadDone sets the new one. A failed
        // load leaves Loading visible.
        WaitLoading();
        TitleLabel.text = datatemp.strName;
        string tempstring = "[ffffff]";
        // Below the needed count, the go button shows and the count turns red. For example, 2 of 5
        // gives "[ff0000]2[ffffff]/5".
        if (datatemp.nHaveCount < datatemp.nNeedCount)
        {
            Btn_GO.SetActive(true);
            FinishMark.SetActive(false);
            tempstring = "[ff0000]";
        }
        else
        {
            Btn_GO.SetActive(false);
            FinishMark.SetActive(true);
        }
        ProgressLabel.text = tempstring + datatemp.nHaveCount +"[ffffff]/"+ datatemp.nNeedCount;
        ActivityValueCanGetLabel.text = "活跃: " + datatemp.nGivePoint;
        // Places the progress label just right of the title by adding the title's width to the
        // saved start x.
        ProgressLabel.transform.localPosition = new Vector3(ProgressLabelInitPostion.x + TitleLabel.width, ProgressLabelInitPostion.y, ProgressLabelInitPostion.z);
        string url = "data/ActivityValue/" + datatemp.strIconId + ".png";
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
                ico.mainTexture = texture;
                Loading.SetActive(false);
                texture = null;
            }
            bytes = null;
        }
    }
    void WaitLoading()
    {
        ico.mainTexture = null;
        Loading.SetActive(true);
    }
    public void Btn_GOClick()
    {
        // Join type 1 picks a window. The shop title calls VcoinShopList. The BOSS title passes
        // strSmallTitle parsed as an int. Otherwise, an empty strScript or the one listed script
        // opens the menu, and other scripts do nothing. Join type 2 sends a fly-to request, and
        // any other type is ignored.
        switch (datatemp.nJoinType)
        {
            case 1:
                if (datatemp.strMainTitle == "商城")
                {
                    Global.mInterClient.VcoinShopList(0, 0);
                    return;
                }
                if (datatemp.strMainTitle == "BOSS")
                {
                    UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg(datatemp.strMainTitle, null,int.Parse(datatemp.strSmallTitle)));
                }
                else
                {
                    if (datatemp.strScript == string.Empty)
                    {
                        UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg(datatemp.strMainTitle, datatemp.strSmallTitle, datatemp.strSmallTitle));
                    }
                    else if (datatemp.strScript == "menu_shenqisystem")
                    {
                        UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg(datatemp.strMainTitle, datatemp.strSmallTitle, datatemp.strSmallTitle,datatemp.strScript));
                    }
                }
                break;
            case 2:
                Common.Msg_C_S_Fly_To input = new Common.Msg_C_S_Fly_To();
                input.strFlyName = datatemp.strMainTitle;
                Global.SendLuaMsg("Common", 104, input);
                break;
        }
    }
}

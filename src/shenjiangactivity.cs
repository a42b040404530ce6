/*
 * Drives the slave creation window: the player picks one of three jobs (100, 101, 102) and a
 * gender, and the confirm button passes both to SQCtrl.Instance.Create_Slave. Picking a gender
 * swaps the three job portraits and the gender icons to matching sprites. The window closes
 * through the close button or a background click, or when SQCtrl.Slave_Info sees a positive slave
 * id, and on destruction it raises SHOW_FIRST_CHARGE_NEW_GIFT.
 */
using UnityEngine;
using AFEngine;


public class shenjiangactivity : MonoBehaviour
{
    public GameObject Job100;
    public GameObject Job101;
    public GameObject Job102;

    public GameObject Nan;
    public GameObject Nv;

    public GameObject BTObj;
    public GameObject CloseObj;

    /// <summary>
    /// Highlight frame that moves onto the job button last clicked.
    /// </summary>
    public Transform SelectKuang;

    public GameObject BG;

    /// <summary>
    /// Backing fields start at 0; Start sets job 100 and male before any click.
    /// </summary>
    private int job = 0;
    private int sex = 0;

    private int Job
    {
        get
        {
            return job;
        }
        set
        {
            job = value;
        }
    }

    private int Sex
    {
        get
        {
            return sex;
        }
        set
        {
            sex = value;
            // Setting Sex also redraws: female and male each choose their own portrait names for
            // the three jobs and mark the chosen gender icon, and any other value sets every
            // sprite name to "nil".
            switch (sex)
            {
                case (int)GlobalValue.Native_Sex.SEX_FEMALE: 
                    Job100.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "zsnv_shenjiang";
                    Job101.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "fsnv_shenjiang";
                    Job102.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "dznv_shenjiang";

                    Nan.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "icon_man";
                    Nv.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "icon_woman_select";
                    break;
                case (int)GlobalValue.Native_Sex.SEX_MALE:
                    Job100.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "zsnan_shenjiang";
                    Job101.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "fsnan_shenjiang";
                    Job102.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "dznan_shenjiang";

                    Nan.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "icon_man_select";
                    Nv.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "icon_woman";
                    break;
                default:
                    Job100.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "nil";
                    Job101.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "nil";
                    Job102.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "nil";

                    Nan.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "nil";
                    Nv.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "nil";
                    break;

            }
        }
    }
    // Use this for initialization
    void Awake()
    {
        UIEventListener.Get(this.Job100).onClick = Select100;
        UIEventListener.Get(this.Job101).onClick = Select101;
        UIEventListener.Get(this.Job102).onClick = Select102;

        UIEventListener.Get(this.Nan).onClick = SelectNan;
        UIEventListener.Get(this.Nv).onClick = SelectNv;

        UIEventListener.Get(this.BTObj).onClick = Button;
        UIEventListener.Get(this.CloseObj).onClick = Close;

        // A background click closes the window the same way as the close button.
        UIEventListener.Get(this.BG).onClick = Close;
    }

    void Start()
    {
        Job = 100;
        Sex = (int)GlobalValue.Native_Sex.SEX_MALE;
    }

    void OnDestroy()
    {
        // Raised with 150 and false whenever this window is destroyed, however it was closed.
        MsgDispatch.SendMsg((int)AFGameSceneMessages.SHOW_FIRST_CHARGE_NEW_GIFT, 150, false);
    }

    void Select100(GameObject obj)
    {
        // Clicking the job already chosen returns early; otherwise the job is stored and the frame
        // moves to the clicked button's local position.
        if (job == 100)
        {
            return;
        }

        Job = 100;
        SelectKuang.localPosition = obj.transform.localPosition;
    }

    void Select101(GameObject obj)
    {
        if (job == 101)
        {
            return;
        }

        Job = 101;
        SelectKuang.localPosition = obj.transform.localPosition;
    }

    void Select102(GameObject obj)
    {
        if (job == 102)
        {
            return;
        }

        Job = 102;
        SelectKuang.localPosition = obj.transform.localPosition;
    }


    void SelectNan(GameObject obj)
    {
        // Reselecting the current gender is ignored, so sprites are rewritten only on a real
        // change.
        if (sex == (int)GlobalValue.Native_Sex.SEX_MALE)
        {
            return;
        }

        Sex = (int)GlobalValue.Native_Sex.SEX_MALE;
    }


    void SelectNv(GameObject obj)
    {
        if (sex == (int)GlobalValue.Native_Sex.SEX_FEMALE)
        {
            return;
        }

        Sex = (int)GlobalValue.Native_Sex.SEX_FEMALE;
    }


    void Button(GameObject obj)
    {
        // Sends the current job and sex; the window stays open until Slave_Info reports a slave id
        // above 0.
        SQCtrl.Instance.Create_Slave(job, sex);
    }

    void Close(GameObject obj)
    {
        UIManager.GetInstance().Close("shenjiangactivity");
    }
}

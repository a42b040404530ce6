/*
 * Global gathers process-wide static state and helpers for the game client, with a few small
 * constant classes after it. The state covers the shared client connection, UI receivers and
 * fonts, server settings, chat flags and the current role. The helpers cover UI sounds, texture
 * loading and release, screen-to-map conversion, hex and bit flags, trimming area codes and digits
 * from names, file reads and writes, currency and bag queries, protobuf message sending and
 * quality colours. Currency and bag helpers read mInterClient.mMainCharacter, so mInterClient must
 * be assigned before they run. serverNowTime and uiFactor likewise need UIMsgReceive.instance to
 * exist.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AFEngine;
using ProtoBuf;
using UnityEngine;

public class Global
{
	/// <summary>
	/// Each read asks the SDK for the child flag and keeps any non-empty answer in mIsChild, so a
	/// later empty answer reuses the last value (initially "100"); a non-numeric value would make
	/// Convert.ToInt32 throw FormatException.
	/// </summary>
	public static int isChild
	{
		get
		{
			var childState = Recieve.GetSDKValue("Game_Role_Is_Child");
			if(!string.IsNullOrEmpty(childState)){
				mIsChild = childState;
			}

			return Convert.ToInt32(mIsChild);
		}
	}

	/// <summary>
	/// Client connection shared by the currency, bag, equip and message helpers below; those that
	/// dereference it need it set before they are called.
	/// </summary>
	public static InterClient mInterClient;
	public static InterSource.NetLoadData netload = new InterSource.NetLoadData();

	public static GameObject mGameReceive = null;
	public static GameObject mUIReceive = null;
	public static GameObject SelectItemEffect;
	public static UIAnchor mRTAnchor;
	public static UIMsgReceive uiMsgReceive = null;
    public static AudioSource UIOpen = null;
	

	public static string APP_Path;
	public static string AF_PATH;
	public static string ASSERT_PATH;
	public static string INTER_ASSET_PATH;
	
	//资源加载格式（iOS使用PVRTC）
	public static TextureFormat TextureFormatMode;

	public static string server;
	public static string serverIP;
	public static int serverPort;
	public static string serverkey;
	public static string serverRes;//资源服务器目录

	public static string platAsset;
	public static Texture2D BlankBg;

	public static string saveLastWords;
	public static string saveLastName;
	public static int lastChatType;
	public static int currenChatStyle = 4;
	public static int curMainChatStyle = 4;
	public static bool isVoicePlaying = false;//语音播放判定
	public static int eightDiagramsLeftMin = 0;//八卦台剩余可升级分钟数
	public static bool isAutoAgreeFriendRequest = false;
	public static string saveLastChatMsg;
    public static UIAtlas ItemAtlas;
	public static UIAtlas PubAtlas3;

    public static UIFont mFont14;
    public static UIFont RankFont;
    public static UIFont ShouChongFont;
    public static UIFont LiBaoMoney;
    public static UIFont QiangHuaFont;
    public static UIFont UpGradeFont;
    public static UIFont ZDLFont;

    public static string FindRoadTips1 = "请先离开副本！";
	public static string FindRoadTips2 = "无法到达指定地点，请先传送回城！";
	public static string FindRoadTips3 = "对不起，无法自动寻路到该目的地，请重新选择目的地！";
	public static string FindRoadTips4 = "此区域无法移动！";
	public static string FindRoadTips5 = "该地图不能通过定位自动到达！";
	public static string FindRoadTips6 = "该地图禁止传送！";

	/// <summary>
	/// Alerts only when a message is passed, so the default empty argument makes the call a no-op;
	/// callers pass one of the FindRoadTips strings above.
	/// </summary>
	public static void FindRoadTip(string alert = "")
	{	
		if (!string.IsNullOrEmpty(alert)) {
			Alert (alert);
		}
	}

	/// <summary>
	/// Floor event strings for ten floors; NO_FLOOR is the empty string, meaning no floor event.
	/// </summary>
	public static class TmzcState{
		public const string NO_FLOOR 	= "";
		public const string FIRST_FLOOR = "event:talk_jinru";		//第一层
		public const string SECOND_FLOOR= "event:talk_jinru1";
		public const string THIRD_FLOOR = "event:talk_jinru2";
		public const string FOURTH_FLOOR= "event:talk_jinru3";
		public const string FIFTH_FLOOR = "event:talk_jinru4";
		public const string SIXTH_FLOOR = "event:talk_jinru5";
		public const string SEVENTH_FLOOR= "event:talk_jinru6";
		public const string EIGHTH_FLOOR = "event:talk_jinru7";
		public const string NINTH_FLOOR = "event:talk_jinru8";	
		public const string TENTH_FLOOR = "event:talk_jinru9";		//第十层
	}
	
    public static bool ReplaceWelcomeName = true;//是否替换欢迎语、系统消息中的名字

	public static long LoginTime = 0;//登录时间
	public static string DetectCacheParam = string.Empty; //检测缓存使用参数，是否热更过游戏配置文件

    /// <summary>
    /// Returns the IP saved under "the_best_ip" in PlayerPrefs, falling back to config.defaultIP
    /// when the key is absent or holds an empty string.
    /// </summary>
    public static string GetBestIP()
    {
        string ip = config.defaultIP;
        if (PlayerPrefs.HasKey("the_best_ip") && !string.IsNullOrEmpty(PlayerPrefs.GetString("the_best_ip")))
        {
            ip = PlayerPrefs.GetString("the_best_ip");
        }
        return ip;
    }
    private static string mIsChild = "100";
    public static bool isInDominateTheWorld = false;
	public static bool isInDBQBFB = false;
	public static bool isInYZBQFB = false; //是否在夜战白骨副本中

    public static long CurrentRoleID = 0;

	public static void OpenCloseSound()
	{
		SoundMgr.Instance.PlaySound(SoundLayer.UI, "button");
	}

	public static void UICloseSound(float delay = 0)
	{
		SoundMgr.Instance.PlaySound(SoundLayer.UI, "close", 1, delay);
	}

	public static void UIOpenSound()
	{
		SoundMgr.Instance.PlaySound(SoundLayer.UI, "interface", 0.5f);
	}

	public static void PlayTabSound()
	{
		SoundMgr.Instance.PlaySound(SoundLayer.UI, "TabClick", 0.3f);
	}

	public static void PlaySkillPageSound()
	{
		SoundMgr.Instance.PlaySound(SoundLayer.UI, "skillPage", 0.5f);
	}

    /// <summary>
    /// Returns null for null input; LoadImage resizes the 0x0 RGB24 placeholder to the decoded
    /// image's size, and Clamp stops edge pixels from wrapping when sampled.
    /// </summary>
    public static Texture2D byte2texture(byte[] bytes)
    {
        if (bytes == null)
        {
            return null;
        }

        var texture = new Texture2D(0, 0, TextureFormat.RGB24, false);
        texture.LoadImage(bytes);

        texture.wrapMode = TextureWrapMode.Clamp;
        return texture;
    }

    /// <summary>
    /// Loads raw image bytes stored as a TextAsset under Resources and decodes them through
    /// byte2texture; returns null when no asset exists at the path.
    /// </summary>
    public static Texture TextAssetToTexture(string path)
    {
		var asset = Resources.Load (path, typeof(TextAsset)) as TextAsset;

        if (asset != null)
        {
            return byte2texture(asset.bytes); 
        }
        
        return null;
    }

    //单位：毫秒
    public static uint getTime()
    {
        // Real time since startup, so it is not wall-clock time; the float is converted to
        // milliseconds and truncated to uint.
        float time = Time.realtimeSinceStartup*1000;
        return (uint)time;
    }


    public static DateTime serverNowTime
    {
        get
        {
            // Local clock shifted by mServerTimeDiff seconds, giving the server's notion of now
            // once that offset has been set.
            return DateTime.Now.AddSeconds(UIMsgReceive.instance.mServerTimeDiff);
        }
    }
    /// <summary>
    /// 世界坐标和屏幕坐标之间的比例
    /// </summary>
    public static float uiFactor
    {
        get
        {
            return UIMsgReceive.instance.mUIFactor;
        }
    }

    /// <summary>
    /// Loads the default background once and caches it in BlankBg; if the load returns null, the
    /// next call tries again.
    /// </summary>
    public static Texture2D getBlankBg()
    {
        if (BlankBg == null)
        {
            var asset = Resources.Load("GameController/default", typeof(Texture2D)) as Texture2D;
            BlankBg = asset;
            return BlankBg;
        }
        else
        {
            return BlankBg;
        }
    }

    public static Vector2 ScreenToPiex(float x, float y)
    {
        Vector2 p;

        // World coordinates are divided by GameScale to get map pixels; with GameScale 2, a world
        // x of 10 becomes 5.
        float mapChg = 1.0f / GameMsgReceive.GameScale;
        Vector3 mScreen = Camera.main.ScreenToWorldPoint(new Vector3(x, y, 0));
        p = new Vector2(mScreen.x * mapChg, mScreen.y * mapChg);
        
        return p;
    }

    public static Vector2 ScreenToLogic(float x, float y)
    {
        Vector2 p;
        
        float mapChg = 1.0f / GameMsgReceive.GameScale;
        Vector3 mScreen = Camera.main.ScreenToWorldPoint(new Vector3(x, y, 0));


        Vector2 mp = new Vector2(mScreen.x * mapChg, mScreen.y * mapChg);
       

        // Map pixels are divided by 48 on x and 32 on y, so pixel (96, 64) becomes logic (2, 2);
        // results keep their fraction.
        p = new Vector2(mp.x / 48f, mp.y / 32f);

        return p;
    }


    /// <summary>
    /// Expands a hex string into bits, walking characters from last to first and emitting each
    /// digit's four bits lowest first. "A1" gives 1,0,0,0 for '1' and then 0,1,0,1 for 'A'. A
    /// non-hex character makes Convert.ToInt32 throw.
    /// </summary>
    public static List<int> ControlList(string control)
    {
        List<int> showlist = new List<int>();
        int mask = 1;
        int showflag = 0;

        for (int k = 0; k < control.Length; k++)
        {
            string c = control.Substring(control.Length - 1 - k, 1);
            int i = Convert.ToInt32(c, 16);

            for (int j = 0; j <= 3; j++)
            {
                if ((mask & i) > 0)
                {
                    showflag = 1;
                }
                else
                {
                    showflag = 0;
                }
                showlist.Add(showflag);
                i >>= 1;
            }
        }
        return showlist;
    }

    /// <summary>
    /// Folds conut entries starting at start into an int, the first entry becoming the highest bit.
    /// For the four entries 0,1,0,1 that ControlList emits for 'A', this gives 0101, which is 5.
    /// Reading past the list's end throws.
    /// </summary>
    public static int getControlList(List<int> showlist, int start, int conut)
    {
        int result = 0;
        for (int i = 0; i < conut; i++)
        {
            result = (result << 1) + showlist[start + i];
        }
        return result;
    }

	public static void AFDebug(string msg)
	{
		MsgDispatch.SendMsg (32861, msg);
	}

	public static void Alert(string msg){
		MsgDispatch.SendMsg (32834, msg);
	}

	public static void OpenAFMenuWindow(string windowName)
	{
		UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg(windowName,null));
	}

	public static string RemoveLastNum(string key)
	{
		// Strips only a trailing run of digits: "Boss12" becomes "Boss", while "12Boss" is
		// unchanged.
		return System.Text.RegularExpressions.Regex.Replace(key, @"\d+$", string.Empty);
	}

	public static string RemoveNumber(string key)
	{
		return System.Text.RegularExpressions.Regex.Replace(key, @"\d", string.Empty);
	}

	public static string RemoveNotNumber(string key)
	{
		// Removes every non-digit, so "a1b22" becomes "122".
		return System.Text.RegularExpressions.Regex.Replace (key, @"[^\d]*", string.Empty);
	}

	/// <summary>
	/// 去掉名字前的S编号
	/// </summary>
	/// <returns>The area number.</returns>
	/// <param name="key">Key.</param>
	public static string RemoveAreaNumber(string key){
		// "S12-Name" gives start 0 and end 3, and Remove(0, 4) leaves "Name". With no '-', end+1
		// is 0 and nothing is removed.
		int start = key.IndexOf ('S');
		int end = key.IndexOf ('-');
		if (start != -1 && end != 0) {
			end = end + 1;
			return key.Remove(start, end);
		}
		return key;
	}

	/// <summary>
	/// 更改区号，少于全服区号的4倍
	/// </summary>
	/// <returns>The area number.</returns>
	/// <param name="key">Key.</param>
	public static string ChangeAreaNumber(string key)
	{
		if (string.IsNullOrEmpty (key))
		{
			return key;
		}

		// Start points just after the first 'S', and the block runs only when an 'S' exists and a
		// '-' follows it.
		int start = key.IndexOf('S') + 1;
		int end = key.IndexOf('-');
		if (start != 0 && end != -1 && end > start)
		{
			string str = key.Substring(start, end - start);
			int num = 0;
			if (Int32.TryParse(str, out num)) {
				// Keeps the last four digits: "S10001-Name" parses 10001, becomes 1, and yields
				// "S1-Name". An unparsable segment leaves num at 0.
				num %= 10000;
			}
			// Replace swaps every occurrence of the segment in the key, not only the one between
			// 'S' and '-'.
			return key.Replace(str, num.ToString());
		}
		return key;
	}

	/// <summary>
	/// 20150417去掉名字后的数字
	/// </summary>
	/// <returns>The name number.</returns>
	/// <param name="key">Key.</param>
	public static string RemoveNameLastNum(string key)
	{
		return System.Text.RegularExpressions.Regex.Replace(key, @"\d+$", string.Empty);
	}

	/// <summary>
	/// The parenthesised part is cut out, trailing digits are stripped from the rest, and the part
	/// is appended at the end. "Name12(3)" becomes "Name" + "(3)" = "Name(3)", and "Ab(x)12"
	/// becomes "Ab(x)".
	/// </summary>
	public static string RemoveNameCenterNum(string key)
	{
		string key1 = key;
		string key2 = string.Empty;
		int start = key.IndexOf ('(');
		int end = key.IndexOf (')');
		if (start != -1 && end != 0) {
			key1 = key.Remove(start, end - start + 1);
			key2 = key.Substring(start, end - start + 1);
		}
		return RemoveNameLastNum (key1) + key2;
	}

	public static string[] fn_GetMsgInfo(string msg, char c)  //分析字符串
	{	
		// Empty pieces are dropped, so "a,,b" split on ',' gives two entries, not three.
		string[] str = msg.Split(new char[] { c }, StringSplitOptions.RemoveEmptyEntries);
		return str;
	}

	/// <summary>
	/// Copies the file in 1024-byte chunks until the byte count reaches the stream length. Any
	/// exception, such as a missing file, is logged and yields null instead of propagating.
	/// </summary>
	public static byte[] ReadBytes(string filePath)
	{
		try
		{
			using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read)) {
				using (BinaryReader br = new BinaryReader(fileStream)) {
					using (MemoryStream ms = new MemoryStream()) {
						int readLength = 0;
						byte[] buffer = new byte[1024];
						while (readLength < fileStream.Length) {
							int count = br.Read(buffer, 0, (int)buffer.Length);
							readLength += count;
							ms.Write(buffer, 0, count);
						}
						return ms.ToArray();
					}	
				}
			}
		}
		catch (System.Exception ex)
		{
			Debug.Log(ex.Message);
		}
		return null;
	}

	public static void WriteBytes(string filePath, byte[] bytes)
	{
		try
		{
			// The directory is everything before the last '/', so paths must use forward slashes;
			// a path without '/' makes Substring throw, which the catch below logs.
			string path = filePath.Substring(0, filePath.LastIndexOf('/'));
			//判断该目录是否存在 没有创建
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
			// FileMode.Create truncates an existing file, so the write replaces the old contents
			// entirely.
			using (FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write)) {
				using (BinaryWriter bw = new BinaryWriter(fileStream)) {
					bw.Write(bytes);
				}
			}
		}
		catch (System.Exception ex)
		{
			Debug.Log(ex.Message);				
		}
	}

	/// <summary>
	/// Concatenates all arguments in order through one StringBuilder; null entries add nothing.
	/// </summary>
	public static string StringBuild(params string[] strArr)
	{
		System.Text.StringBuilder build = new System.Text.StringBuilder();
		
		for (int i =0 ; i < strArr.Length; i++) {
			build.Append (strArr [i]);
		}
		
		return build.ToString ();
	}

    /// <summary>
    /// Builds NGUI-coloured lines separated by &lt;br&gt;, one per attribute above zero. The
    /// defence lines show min-max using mAC/mACMax and mMAC/mMACMax. TipStringHander can turn the
    /// &lt;br&gt; markers into newlines.
    /// </summary>
    public static string GetItemAttribute(InterMsg.InterItemDef interItemDef)
    {
        string desc = string.Empty;

        if (interItemDef.mMaxHp > 0)
        {
            string hp = "[fcebc6]生命上限: [-][fcebc6]+" + interItemDef.mMaxHp + "[-]<br>";
            desc += hp;
        }
        if (interItemDef.mMaxMp > 0)
        {
              string mp = "[fcebc6]魔法上限: [-][fcebc6]+" + interItemDef.mMaxMp + "[-]<br>";
            desc += mp;
        }
        if (interItemDef.mAC > 0)
        {
            string ac = "[fcebc6]物理防御: [-][fcebc6]" + interItemDef.mAC + "[-][fcebc6]-" + interItemDef.mACMax + "[-]<br>";
            
            desc += ac;
        }
        if (interItemDef.mMAC > 0)
        {
            string mc = "[fcebc6]魔法防御: [-][fcebc6]" + interItemDef.mMAC + "[-][fcebc6]-" + interItemDef.mMACMax + "[-]<br>";
            
            desc += mc;
        }

        if (interItemDef.mAccuracy > 0)
        {
            string ac1 = "[d80bd6]精确: [-][d80bd6]+" + interItemDef.mAccuracy + "[-]<br>";
           
            desc += ac1;
        }
        
        if (interItemDef.mDodge > 0)
        {
            string dog1 = "[d80bd6]闪避: [-][d80bd6]+" + interItemDef.mDodge + "[-]<br>";
           
            desc += dog1;
        }
        
        return desc;
    }

    /// <summary>
    /// Ids 19000, 19007, 19008 and 19009 map to their sprites; any other id falls back to the 19000
    /// sprite, as GetCurrencyName does with its name.
    /// </summary>
    public static string GetCurrencyIcon(int id)
    {
        switch (id)
        {
            case 19000:
                return "jinbi";
            case 19007:
                return "bangjin";
            case 19008:
                return "yuanbao";
            case 19009:
                return "bangyuan";
        }
		return "jinbi";
    }
	public static string GetCurrencyName(int id)
    {
        switch (id)
        {
            case 19000:
                return "金币";
            case 19007:
                return "绑金";
            case 19008:
                return "元宝";
            case 19009:
                return "绑元";
        }
		return "金币";
    }
    /// <summary>
    /// The bound ids check the sum of free and bound balances, so 19007 accepts game money plus
    /// bound money. An unknown id leaves hasNum at 0 and passes only when num is 0. A negative num
    /// becomes a huge ulong and fails.
    /// </summary>
    public static bool CheckMoneyEnough(int currencyId, int num, bool act = true)
    {
        ulong hasNum = 0;
        ulong needNum = (ulong)num;
        switch (currencyId)
        {
            case 19000:
                hasNum = (ulong)mInterClient.mMainCharacter.mGameMoney;
                break;
            case 19007:
                hasNum = (ulong)(mInterClient.mMainCharacter.mGameMoney + mInterClient.mMainCharacter.mGameMoneyBind);
                break;
            case 19008:
                hasNum = (ulong)mInterClient.mMainCharacter.mVCoin;
                break;
            case 19009:
                hasNum = (ulong)mInterClient.mMainCharacter.mVCoin + (ulong)mInterClient.mMainCharacter.mVCoinBind;
                break;
        }
        bool result = hasNum >= needNum;
        // Feedback runs only when act is set and funds are short; unknown currency ids get no
        // message.
        if(act && !result)
        {
            if(currencyId == 19000 || currencyId == 19007)
            {
                Global.Alert("金币不足");
            }
            else if (currencyId == 19008 || currencyId == 19009)
            {
                // HasRecharge may show the charge activity panel itself and return false, in which
                // case no confirm window is opened.
                if (!HasRecharge())
                {
                    return result;
                }
                ConfirmWindowParam param = new ConfirmWindowParam();
                // Confirming the window opens the afmenu window on its recharge tab; cancelling
                // does nothing.
                param.clickbutton = delegate(bool ok)
                {
                    if (ok)
                    {
                        UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("开服活动", null, "充值"));
                    }
                };
                param.text = "很抱歉，您的元宝不足";
                param.enterTitle = "充值";
                param.closeTitle = "取消";
                MsgDispatch.SendMsg(32879, param);
            }
        }
        return result;
    }

    /// <summary>
    /// 得到背包中某个ID的物品数量
    /// </summary>
    /// <param name="typeID"></param>
    /// <returns></returns>
    public static Int64 GetItemNum(int typeID)
    {
        // Currency ids return the balance fields directly; any other id sums mZipNum over matching
        // items in slots 0 to BAG_COUNT-1.
        int num = 0;
        switch (typeID)
        {
            case 19000:    //金币
                return mInterClient.mMainCharacter.mGameMoney;
            case 19007:    //绑金
				return mInterClient.mMainCharacter.mGameMoneyBind;
            case 19008:    //元宝
				return mInterClient.mMainCharacter.mVCoin;
            case 19009:    //绑定元宝
				return mInterClient.mMainCharacter.mVCoinBind;
            default:
                // The item table is locked for the scan, so a reader holding the same lock cannot
                // see it half-updated.
                lock (mInterClient.mMainCharacter.mItems)
                {
                    for (int i = 0; i < BAG_COUNT; ++i)
                    {
                        if (mInterClient.mMainCharacter.mItems.ContainsKey(i))
                        {
                            InterMsg.InterItem tempItem = (InterMsg.InterItem)mInterClient.mMainCharacter.mItems[i];
                            if ((int)tempItem.mTypeID == typeID)
                            {
                                num += tempItem.mZipNum;
                            }
                        }
                    }
                }
                break;
        }
        return num;
    }

    /// <summary>
    /// Returns the matching item in the lowest-numbered bag slot, or null when none of slots 0 to
    /// BAG_COUNT-1 holds that type.
    /// </summary>
    public static InterMsg.InterItem GetItemInBagById(int typeID)
    {
        lock (mInterClient.mMainCharacter.mItems)
        {
            for (int i = 0; i < BAG_COUNT; ++i)
            {
                if (mInterClient.mMainCharacter.mItems.ContainsKey(i))
                {
                    InterMsg.InterItem tempItem = (InterMsg.InterItem)mInterClient.mMainCharacter.mItems[i];
                    if ((int)tempItem.mTypeID == typeID)
                    {
                        return tempItem;
                    }
                }
            }
        }
        return null;
    }

	/// <summary>
	/// 是否是ipad的分辨率
	/// </summary>
	/// <returns></returns>
	public static bool IsIpadScreen(){
		// Height over width; a 4:3 landscape screen gives 0.75, which falls inside the 0.73-0.78
		// window.
		float ratio = (float)UnityEngine.Screen.height / (float)UnityEngine.Screen.width;
		return ratio > 0.73f && ratio < 0.78f;
	}

	/// <summary>
	/// 是否是 ipx
	/// </summary>
	/// <returns></returns>
	public static  bool IsIPhoneX()
	{
		return false;
	}

    public static string[] SplitString(string src, char c)
    {
        return src.Split(new char[] { c }, StringSplitOptions.RemoveEmptyEntries);
    }
    /// <summary>
    /// rightPosition counts from 1 at the lowest bit: for flag 6 (binary 110), position 2 gives (6
    /// &gt;&gt; 1) &amp; 1 = 1, so true.
    /// </summary>
    public static bool CheckBinary(int intFlag, int rightPosition)
    {
        return ((intFlag >> (rightPosition - 1)) & 1) == 1;
    }

    public static string ParseBinary(int param)
    {
        return Convert.ToString(param, 2);
    }

    public static int GetBit(int nSrcValue, int nPos)
    {
		// Also 1-based: for 6 and nPos 2, mm = 6 % 4 = 2 and nn = 6 % 2 = 0, so dd = 2 and the bit
		// reads 1.
		int mm = nSrcValue % (int)Math.Pow(2, nPos);
		int nn = nSrcValue % (int)Math.Pow(2, nPos - 1);
		int dd = mm - nn;
		if (dd > 0) {
			return 1;
		} else {
			return 0;
		}
    }

    /// <summary>
    /// 递归查找子对象
    /// </summary>
    /// <param name="parent">父级对象</param>
    /// <param name="childName">查找的子对象名称</param>
    /// <returns></returns>
    public static GameObject FindChildGameObject(GameObject parent, string childName)
    {
        // Depth-first pre-order search that checks the node itself first and returns the first
        // match found, so with duplicate names the earliest child branch wins.
        if (parent.name == childName)
        {
            return parent;
        }
        if (parent.transform.childCount < 1)
        {
            return null;
        }
        GameObject go = null;

        for (int i = 0; i < parent.transform.childCount; i++)
        {
            GameObject childobject = parent.transform.GetChild(i).gameObject;
            go = FindChildGameObject(childobject, childName);
            if (go != null)
            {
                break;
            }
        }
        return go;
    }

    /// <summary>
    /// Counts items whose position lies in the bag and reports full once that count reaches
    /// BagSize().
    /// </summary>
    public static bool checkBagFull()
    {
        int i = 0;
        lock (mInterClient.mMainCharacter.mItems)
        {
            foreach (InterMsg.InterItem item in mInterClient.mMainCharacter.mItems.Values)
            {
                if (InterMsg.InterItemDef.IsPosInBag(item.mPosition))
                {
                    i++;
                }
            }
        }        

        return i >= InterMsg.InterItemDef.BagSize();
    }

    public static bool CheckFunActive(string name, bool alert = false)
    {
        return FunctionManager.Instance.CheckActive(name, alert);

    }

	/// <summary>
	/// Converts HTML-like tip markup to NGUI markup. Order matters: "&lt;font color='#FFCC67'&gt;"
	/// first becomes "[FFCC67'&gt;", then the "'&gt;" step closes it as "[FFCC67]". Every '+' is
	/// removed as well, including ones in plain text.
	/// </summary>
	public static string TipStringHander(string desp)
	{
		if (!string.IsNullOrEmpty (desp)) {
			desp = desp.Replace("<br>", "\n");
			desp = desp.Replace("<br/>", "\n");
			desp = desp.Replace("</br>", string.Empty);
			desp = desp.Replace("<font color='#", "[");//<font color='#FFCC67'>
			desp = desp.Replace("'>", "]");
			desp = desp.Replace("</font>", string.Empty);

			desp = desp.Replace("+", string.Empty);
		}

		return desp;

	}

    /// <summary>
    /// Integer forms of the hex colours in GetNameColor, such as 65280 = 0x00FF00; both methods and
    /// GetNameColor1 must list the same qualities to stay in step.
    /// </summary>
    public static int GetNameColorInt(int quality)
    {
        switch (quality)
        {
            case 1:
                return 65280;   //绿 "[00ff00]"
            case 2:
                return 45567;   //蓝 "[00b1ff]"
            case 3:
                return 15794431;   //紫 "[f100ff]"
            case 4:
                return 16711680;   //红 "[ff0000]"
            case 5:
                return 16745472;   //橙 "[ff8400]"
            default:
                return 16777215;	//白
        }
    }

	public static string GetNameColor(int quality)
	{
		string qualityStr = string.Empty;
		switch (quality)
		{
		case 1:
			qualityStr = "[00ff00]";
			break;
		case 2:
			qualityStr = "[00b1ff]";
			break;
		case 3:
			qualityStr = "[f100ff]";
			break;
		case 4:
			qualityStr = "[ff0000]";
			break;
		case 5:
			qualityStr = "[ff8400]";
			break;
		default:
			qualityStr = "[ffffff]";
			break;
		}
		return qualityStr;
	}

	/// <summary>
	/// Same palette as floats, with each hex byte divided by 255; 0xb1 gives about 0.694.
	/// </summary>
	public static UnityEngine.Color GetNameColor1(int quality)
	{
		switch (quality)
		{
		case 1:
			return new Color(0,1f,0);
		case 2:
			return new Color(0,0x00b1/255f, 1);
		case 3:
			return new Color(0xf1/255f, 0, 1);
		case 4:
			return new Color(1,0,0);
		case 5:
			return new Color(1, 0x84/255f, 0);
		default:
			return new Color(1, 1, 1);
		}
	}

    public static void SendLuaMsg<T>(string lua, int msgid, T t)
    {     
        // The message is serialised even when no client exists; it is sent only if mInterClient is
        // set.
        using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
        {
            Serializer.Serialize<T>(stream, t);

            if (mInterClient != null)
            {
                mInterClient.ByteLuaMsg(lua, msgid, stream.ToArray());
            }
            stream.Close();
        }
    }

    public static T ProtoDeserialize<T>(System.IO.Stream source)
    {
        try
        {
            // Rewinds to the start, so the stream must be seekable. Any failure, including a seek
            // or parse error, is swallowed and yields default(T), which is null for message
            // classes.
            source.Position = 0;
            return Serializer.Deserialize<T>(source);
        }
        catch { };

        return default(T);
    }


    public static void RequestShopItem(int shopType)
    {
        Shop.Msg_C_S_Shop_Notify_Item mMsg = new Shop.Msg_C_S_Shop_Notify_Item();
        mMsg.nType = shopType;
        // Shop requests go out under the "Shop" key, with id 100 for the item list and 101 for a
        // purchase.
        SendLuaMsg<Shop.Msg_C_S_Shop_Notify_Item>("Shop", 100, mMsg);
    }

    public static void BuyShopItem(int mID, int mNum)
    {
        Shop.Msg_C_S_Shop_Buy mMsg = new Shop.Msg_C_S_Shop_Buy();
        mMsg.nID = mID;
        mMsg.nCount = mNum;
        SendLuaMsg<Shop.Msg_C_S_Shop_Buy>("Shop", 101, mMsg);
    }

	/// <summary>
	/// Job ids 100-102 match the Job index constants; unknown jobs give an empty string, as
	/// GetRoleJobSpriteName does.
	/// </summary>
	public static string GetRoleJobStr(int job)
	{
		switch (job) {			
		case 100:
			return "战士";
		case 101:
			return "法师";
		case 102:
			return "道士";
		default:
			return string.Empty;
		}
	}

	public static string GetRoleJobSpriteName(int job)
	{
		switch (job) {			
		case 100:
			return "cha_zhan";
		case 101:
			return "cha_fa";
		case 102:
			return "cha_dao";
		}
		return string.Empty;
	}
    /// <summary>
    /// Head resource names per job for male characters, keyed by the same Job indices; girlHeadDic
    /// mirrors it for female characters.
    /// </summary>
    public static Dictionary<int, string> boyHeadDic = new Dictionary<int, string>
    {
        {Job.ZHANSHI_INDEX,"MaleSoldiers"},
        {Job.FASHI_INDEX,"MaleMaster"},
        {Job.DAOSHI_INDEX,"MalePriests"}
    };
    public static Dictionary<int, string> girlHeadDic = new Dictionary<int, string>
    {
        {Job.ZHANSHI_INDEX,"FemaleSoldiers"},
        {Job.FASHI_INDEX,"FemaleMaster"},
        {Job.DAOSHI_INDEX,"FemalePriests"}
    };

    /// <summary>
    /// Number of bag slots scanned by the item lookups, indices 0 to 74.
    /// </summary>
    public static readonly int BAG_COUNT = 75;

    public static int[] GoodsSkillId = new int[] {
         409,      //龙影剑
        };

    /// <summary>
    /// Linear scan of GoodsSkillId, which is fine for its single entry.
    /// </summary>
    public static bool IsGoodSkill(int id)
    {
        for (int i = 0; i < GoodsSkillId.Length; ++i)
        {
            if (GoodsSkillId[i] == id)
            {
                return true;
            }
        }

        return false;
    }

    //called after use
    public static void RemoveTexResoure(Texture tex, bool asset = false)
    {
        // asset selects Resources.UnloadAsset for objects loaded as assets; otherwise the object
        // is destroyed, as for textures built at runtime. Null input is ignored.
        if (tex != null)
        {
            if(asset)
                Resources.UnloadAsset(tex);
            else
                UnityEngine.Object.Destroy(tex);
        }
    }

    public static void RemoveTexResoure(Material mat, bool asset = false)
    {
        if (mat != null)
        {
            if (asset)
                Resources.UnloadAsset(mat);
            else
                UnityEngine.Object.Destroy(mat);
        }
    }

    /// <summary>
    /// Counts indices 0 to BAG_COUNT-1 whose lookup in mItems throws, leaving the count at zero for
    /// slots that return normally.
    /// </summary>
    public static int GetBeiBaoNumHave()
    {
        int count = 0;
        object temp = null;
        for (int i = 0; i < BAG_COUNT; i++)
        {
            try
            {
                temp = mInterClient.mMainCharacter.mItems[i];
            }
            catch
            {
                count++;
            }
        }
        return count;
    }
    public static string GetNameNOAreaCode(string str)
    {
        if (str == string.Empty || str == null)
        {
            return str;
        }
        else
        {
            // Drops everything up to and including the first '-': "S12-Name" becomes "Name". With
            // no '-', IndexOf returns -1 and Remove(0, 0) leaves the string unchanged.
            int lastNum = str.IndexOf("-");//删除服务器区域id
            return str.Remove(0, lastNum + 1);
        }
    }

    public static bool HasRecharge()
    {
        // Entry 0 of CareState equal to 0 opens the charge activity panel as a side effect and
        // returns false; a missing entry or any other value returns true.
        if (UIMsgReceive.CareState.ContainsKey(0))
        {
            if (UIMsgReceive.CareState[0] == 0)
            {
                UIMsgReceive.instance.ShowChargeActivityPanel();
                return false;
            }
            else
            {
                return true;
            }
        }
        else
        {
            return true;
        }
    }


    public static bool IsNull(UnityEngine.Object obj)
    {
        return obj == null;
    }
      
	public static bool JsonDataContainsKey(JsonData data, string key)
	{
		bool result = false;
		// Returns false for null, for non-object JSON, or when the data cannot be viewed as an
		// IDictionary, and true only when the key is present.
		if (data == null){
			return result;
		}

		if (!data.IsObject){
			return result;
		}

		System.Collections.IDictionary dic = data as System.Collections.IDictionary;
		if (dic == null){
			return result;
		}

		if (dic.Contains(key)){
			result = true;
		}

		return result;
	}

	//功法解析
	public static void ParseSuit(int suitMark, out int lv_ba, out int lv_shen, out int lv_pray)
	{
		// Splits a packed number: 30512 gives lv_pray 3, lv_ba 512 / 100 = 5 and lv_shen 12.
		lv_ba = (suitMark % 10000) / 100;
		lv_shen = suitMark % 100;
		lv_pray = suitMark / 10000;
	}

    public static void AdjustBGSize(UITexture texture, int height = 720)
    {
        if (texture != null && texture.mainTexture != null)
        {
            // Keeps the texture's aspect ratio at the requested height, so a 1024x512 image at
            // height 720 gets width 1440.
            float wid = texture.mainTexture.width;
            float hei = texture.mainTexture.height;
            float ratio = wid / hei;
            texture.width = (int)(ratio * height);
            texture.height = height;
        }
    }

    public static bool Equiped(int position)
    {
        // Short-circuits, so a missing client or character yields false before mItems is touched.
        return mInterClient && mInterClient.mMainCharacter != null &&
                mInterClient.mMainCharacter.mItems.ContainsKey(position) && mInterClient.mMainCharacter.mItems[position] != null;
    }

    public static string GetCoinStringNum(long num)
    {
        // "#,###" prints nothing for zero, so zero is handled separately; 1234567 becomes
        // "1,234,567", using the current culture's group separator.
        if (num == 0)
            return "0";
        return num.ToString("#,###");
    }

    public static int JudgeGender(InterMsg.InterItem item)
    {
        // Resource ids from 1 to 999 map to Sex.NAN and ids above 1000 to Sex.NV; 0, exactly 1000
        // and negatives are returned unchanged.
        int resourceID = mInterClient.mItemDesp2[item.mTypeID].mResourceID;
        if (resourceID < 1000 && resourceID != 0)
        {
            return Sex.NAN;
        }
        else if (resourceID > 1000)
        {
            return Sex.NV;
        }
        else
        {
            return resourceID;
        }
    }
	/// <summary>
	/// Buckets of mMainCharacter.mItemsTypeDic; the guild's mixed stuff is kept under the guild bag's
	/// system type.
	/// </summary>
	public enum ITEM_LOC
	{
		TYPE_MIX_STUFF = (int)InterItemSysType.SysType_GuildBag,
	}
}
class Job
{
	/// <summary>
	/// Job indices shared with GetRoleJobStr, GetRoleJobSpriteName and the head dictionaries in
	/// Global.
	/// </summary>
	public const int ZHANSHI_INDEX = 100;
	public const int FASHI_INDEX = 101;
	public const int DAOSHI_INDEX = 102; 

	//装备锻造显示模型时需用到
	public const string NAN_FASHI = "nanfashi";
	public const string NAN_FASHI_DISABLE = "nanfashi_1";
	public const string NAN_ZHANSHI = "nanzhanshi";
	public const string NAN_ZHANSHI_DISABLE = "nanzhanshi_1";
	public const string NAN_DAOSHI = "nandaoshi";
	public const string NAN_DAOSHI_DISABLE = "nandaoshi_1";
	public const string Nv_FASHI = "nvfashi";
	public const string Nv_FASHI_DISABLE = "nvfashi_1";
	public const string Nv_ZHANSHI = "nvzhanshi";
	public const string Nv_ZHANSHI_DISABLE = "nvzhanshi_1";
	public const string Nv_DAOSHI = "nvdaoshi";
	public const string Nv_DAOSHI_DISABLE = "nvdaoshi_1";

	//角色按钮-职业图标
	public const string JOB_FASHI = "fashi";
	public const string JOB_FASHI_DISABLE = "fashi_1";
	public const string JOB_DAOSHI = "daoshi";
	public const string JOB_DAOSHI_DISABLE = "daoshi_1";
	public const string JOB_ZHANSHI = "zhanshi";
	public const string JOB_ZHANSHI_DISABLE = "zhanshi_1";
}

class Sex
{
	/// <summary>
	/// Values returned by Global.JudgeGender for the two sexes.
	/// </summary>
	public const int NAN = 200;
	public const int NV = 201;
	
}

class AutoConnectState
{
	/// <summary>
	/// Auto-connect states as ordered integers from NONE (0) to ENTERGAME (5).
	/// </summary>
	public const int NONE = 0;
	public const int NOTICE = 1;
	public const int SELECTSERVER = 2;
	public const int SELECTCHAR = 3;
	public const int CREATECHAR = 4;
	public const int ENTERGAME = 5;
}

/// <summary>
/// Common unload atlas.用于不在界面上的Atlas的清理
/// </summary>
[System.Serializable]
public class CommonUnLoadAtlas
{
	/// <summary>
	/// An atlas is held as its name plus its texture and material, which can be released through
	/// Global.RemoveTexResoure.
	/// </summary>
	public string name;
	public Texture texture;
	public Material material;

}

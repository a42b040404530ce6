/*
 * Tracks which game functions the main character has unlocked and which ones the server has
 * switched off. Init deserializes the server's open-level list into one Fun per name.
 * OnLevelChange re-evaluates each Fun against the current level, and Fun raises open,
 * button-refresh and tip events when its state changes. CheckActive combines a Fun's active flag
 * with the server hide list and can alert the player with the reason. The map and the hide list
 * live in a lazily created singleton and persist until Clear.
 */
using System.Collections.Generic;
using AFEngine;
using InterMsg;

public class FunctionManager
{
    private static FunctionManager m_instance;

    /// <summary>
    /// Keyed by function name; holds at most one Fun per name because AddFunction skips keys that
    /// already exist.
    /// </summary>
    private Dictionary<string, Fun> m_functionMap = new Dictionary<string, Fun>();
    /// <summary>
    /// Names the server has closed; a name here makes CheckActive return false even when its level
    /// is reached.
    /// </summary>
    private List<string> m_serverHideList = new List<string>();

    private FunctionManager()
    {
    }

    public static FunctionManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new FunctionManager();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// 获取玩法开启信息一下子初始化
    /// </summary>
    /// <param name="msg"></param>
    public void Init(object msg)
    {
        // With no message or no main character the map is left untouched, but CharacterLoad still
        // runs at the end in either case.
        if (msg != null && Global.mInterClient != null && Global.mInterClient.mMainCharacter != null)
        {
            // Clearing first means the received list replaces the previous one instead of merging
            // with it.
            m_functionMap.Clear();
            // The message arrives as a Stream holding a protobuf-encoded level-open list.
            var m = Global.ProtoDeserialize<Common.Msg_S_C_Common_Send_Level_Open>((System.IO.Stream)msg);
            foreach (var info in m.levelopenlist)
            {
                AddFunction(info.strName, info.nOpenLevel, info.nTrailer,info.nLevelType);
            }
        }
        SQCtrl.Instance.CharacterLoad();
    }

    public void AddFunction(string function, int openLevel, int advLevel, int nLevelType)
    {
        //判断传进来的设备是不是存在，因为重连的时候之前那个就已经是存在的
        if (Global.mInterClient.mMainCharacter != null && !m_functionMap.ContainsKey(function))
        {
            // The Fun constructor evaluates its active state at once from the character's current
            // level and may send events for it.
            m_functionMap.Add(function, new Fun(function, openLevel, advLevel, Global.mInterClient.mMainCharacter.mLevelWithReborn, nLevelType));
        }
    }
    
    /// <summary>
    /// The level type passed here depends on the key, not on the Fun's stored mLevelType, so the
    /// two named keys below always use types 3 and 2 and every other key uses type 1.
    /// </summary>
    public void OnLevelChange()
    {
        foreach (var kv in m_functionMap)
        {
            if (kv.Key == "符文")
            {
                kv.Value.FreshActive(Global.mInterClient.mMainCharacter.mLevelWithReborn, 3);
            }
            else if (kv.Key == "武魂")
            {
                kv.Value.FreshActive(Global.mInterClient.mMainCharacter.mLevelWithReborn, 2);
            }
            else
            {
                kv.Value.FreshActive(Global.mInterClient.mMainCharacter.mLevelWithReborn, 1);
            }
        }
    }

    /// <summary>
    /// Returns true only when the main character exists, the name is not in the hide list, and the
    /// name is either unmapped or mapped to an active Fun, so unknown names count as open.
    /// </summary>
    public bool CheckActive(string function, bool showTip = true)
    {
        // Despite its name, this is true when the function is not hidden by the server.
        bool serverHide = !m_serverHideList.Contains(function);

        if (Global.mInterClient.mMainCharacter != null)
        {
            if (m_functionMap.ContainsKey(function))
            {               
                bool active = m_functionMap[function].active;
                bool result = active && serverHide;

                // The tip follows the stored level type; a level-too-low tip takes precedence over
                // a closed tip, and types outside 1 to 3 show nothing.
                if (showTip)
                {
                    switch (m_functionMap[function].mLevelType)
                    {
                        case 1:
                            if (!active)
                            {
                                Global.Alert(string.Format("{0}开启{1}，加油升级吧！", m_functionMap[function].openLevel.ToString(), function));
                            }
                            else if (!serverHide)
                            {
                                Global.Alert(string.Format("{0}已关闭！", function));
                            }
                            break;
                        case 2:
                            if (!active)
                            {
                                Global.Alert(string.Format("神将{0}开启{1}，加油升级吧！", m_functionMap[function].mOpenLevel.ToString(), function));
                            }
                            else if (!serverHide)
                            {
                                Global.Alert(string.Format("{0}已关闭！", function));
                            }
                            break;
                        case 3:
                            if (!active)
                            {
                                // mOpenLevel packs grade and level as grade*100+level, so 305 is
                                // shown as grade 3, level 5.
                                Global.Alert(string.Format("武魂{0}开启{1}，加油升级吧！", (m_functionMap[function].mOpenLevel / 100 + "阶").ToString() + (m_functionMap[function].mOpenLevel % 100 + "级").ToString(), function));
                            }
                            else if (!serverHide)
                            {
                                Global.Alert(string.Format("{0}已关闭！", function));
                            }
                            break;
                    }

                }
                return result;
            }
            else
            {
                if (!serverHide && showTip)
                {
                    Global.Alert(string.Format("{0}已关闭！", function));
                }
                return serverHide;
            }
        }
        return false;
    }

    public Level GetOpenLevel(string function)
    {
        if (m_functionMap.ContainsKey(function))
        {
            return m_functionMap[function].openLevel;
        }
        // Unmapped names yield the Level cast from 0, the same value CheckNotify treats as having
        // no advance level.
        return (Level)0;
    }

    /// <summary>
    /// A repeated close is ignored, so a single ServerOpenFunction call fully reopens the name.
    /// </summary>
    public void ServerCloseFunction(string function)
    {
        if (!m_serverHideList.Contains(function))
        {
            m_serverHideList.Add(function);
        }
    }

    public void ServerOpenFunction(string function)
    {
        if (m_serverHideList.Contains(function))
        {
            m_serverHideList.Remove(function);
        }
    }

    /// <summary>
    /// Empties both collections; the singleton instance itself remains.
    /// </summary>
    public void Clear()
    {
        m_functionMap.Clear();
        m_serverHideList.Clear();
    }

    public class Fun
    {
        /// <summary>
        /// Because active starts true, the first FreshActive call sends exactly one
        /// FreshBtnFunction whether the Fun turns out open or locked, and never FuncOpen.
        /// </summary>
        public Fun(string name, int openLevel, int advLevel, Level curLv, int nLevelType)
        {
            this.name = name;
            this.openLevel = (Level)openLevel;
            this.mOpenLevel = openLevel;
            this.advLevel = (Level)advLevel;
            this.active = true;
            this.mLevelType = nLevelType;

            FreshActive(curLv, this.mLevelType, true);
        }

        /// <summary>
        /// Events fire on transitions: locked to open sends FuncOpen then FreshBtnFunction, open to
        /// locked sends FreshBtnFunction, and staying locked rechecks the advance tip on every
        /// call.
        /// </summary>
        internal void FreshActive(Level curLv, int nLevelType, bool isNew = false)
        {
            bool active = GetActive(nLevelType,curLv);
            bool orginActive = this.active;
            this.active = active;

            if (active)
            {
                if (!orginActive)
                {
                    MsgDispatch.SendMsg(EventMgr.FuncOpen, this);
                    MsgDispatch.SendMsg(EventMgr.FreshBtnFunction, this);
                }
                else
                {
                    if (isNew)
                    {
                        MsgDispatch.SendMsg(EventMgr.FreshBtnFunction, this);
                    }
                }
            }
            else
            {
                if (orginActive)
                {
                    MsgDispatch.SendMsg(EventMgr.FreshBtnFunction, this);
                }
                CheckNotify(curLv);
            }
        }

        private void CheckNotify(Level curLv)
        {
            var advDiff = Compare(curLv, this.advLevel);
            var openDiff = Compare(curLv, this.openLevel);

            // For levels with no reborn part, advLevel 20, openLevel 30 and current 25 give
            // advDiff 5 and openDiff -5, so the tip is sent.
            if (this.advLevel != (Level)0 && advDiff >= 0 && openDiff < 0)
            {
                MsgDispatch.SendMsg(EventMgr.FuncTipShow, this);
            }
        }

        /// <summary>
        /// Type 1 compares the character level, type 2 compares SQCtrl's nLevel with the raw
        /// number, and type 3 compares SQCtrl's grade and level; any other type stays locked.
        /// </summary>
        private bool GetActive(int nLevelType,Level curLv)
        {   
            switch(nLevelType)
            {
            case 1:
                return Compare(curLv, this.openLevel) >= 0;
            case 2:
                return SQCtrl.Instance.nLevel >= this.mOpenLevel;
            case 3:
                return CompareSJwhLevel(SQCtrl.Instance.whGrade,SQCtrl.Instance.whLevel,this.mOpenLevel);
            }
            return false;
        }

        /// <summary>
        /// Compares only the parts the target uses. A target with no reborn part compares plain
        /// levels, one with no plain level compares reborn counts, and one with both uses Level's
        /// int conversion; the sign of the result gives the order.
        /// </summary>
        private int Compare(Level curLv, Level opLv)
        {
            if (opLv.mRebornLevel == 0)
            {
                return curLv.mLevel - opLv.mLevel;
            }
            else if (opLv.mLevel == 0)
            {
                return curLv.mRebornLevel - opLv.mRebornLevel;
            }
            else
            {
                return (int)curLv - (int)opLv;
            }
        }

        /// <summary>
        /// With openLevel 305, grade 4 passes, grade 3 needs level 5 or more, and grade 2 fails.
        /// </summary>
        private bool CompareSJwhLevel(int nGrade,int nLevel, int openLevel)
        {
            if (nGrade > (openLevel / 100))
            {   
                return true;
             }
            else if (nGrade == (openLevel / 100) && (nLevel >= (openLevel % 100)))
            {
                return true;
            }
            else
            {
                return false;
            }  
        }

        public string name { get; private set; }
        public bool active { get; private set; }
        public Level openLevel { get; private set; }
        public Level advLevel { get; private set; }
        /// <summary>
        /// Raw integer from the server, compared as a plain number for type 2 and as a packed grade
        /// and level for type 3.
        /// </summary>
        public int mOpenLevel { get; private set; }
        public int mLevelType { get; private set; }
    }
}

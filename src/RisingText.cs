/*
 * Animates a floating combat number with DOTween and returns it to a pool when done. PlayAni picks
 * a path from RisingTextType, RisingTextDir and RisingCutType. Heal text pops up and shrinks.
 * Damage text is first placed by direction (except Double), and its first tween's completion
 * callback starts a second phase. Buff text takes one of five static offset slots shared by every
 * instance. The tween paths end in Destroy_this, which recycles by name, restores alpha and kills
 * both tweens, while Update fades alpha whenever AlphaBegin is set.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections; 

public class RisingText : MonoBehaviour {

    public enum LabelType
    {
        AddHp,
        CutHp,
        AddExp
    }

    /// <summary>
    /// For AddExp, PlayAni starts no tween and never reaches Destroy_this.
    /// </summary>
    public LabelType RisingTextType = LabelType.AddExp;

    public enum LabelDir
    {
        Left,
        Right,
        TopRight,
        Top,
        Down
    }
    public LabelDir RisingTextDir;

    public enum CutType
    {
        Empty,
        Highest,
        Double,
        Miss,
        Buff
    }
    public CutType RisingCutType;

    public UILabel Label;
    public UISprite LabelAppend1, LabelAppend2;
    public UIPanel mPanel;

    Transform MyTransform;
    Vector3 Posv3;
    float reviseX;
    /// <summary>
    /// Overwritten with a random rise in the AddHp path of PlayAni.
    /// </summary>
    float reviseY = 83;
    int ScaleX = 1;
    string ObjName = string.Empty;
    public GameObject DoubleInjurySprite, HighestSprite;

    bool AlphaBegin;
    float AlphaTime;

    DG.Tweening.Tweener scaleTo;
    DG.Tweening.Tweener moveTo;
    Vector3 v3Move;
    void Awake()
    {
        // Destroy_this picks a pool by substrings of this name. Because it is cached here, a later
        // rename of the object does not change the pool.
        ObjName = name;
    }

    public void PlayAni()
    {
        MyTransform = gameObject.transform;
        // Posv3 is the spawn position that the direction offsets below are measured from.
        Posv3 = gameObject.transform.localPosition;

       

        // Starting at 0.1 scale lets the later DOScale to 1.6 pop the text up. Only heals and
        // Empty damage start this small.
        if (RisingCutType == CutType.Empty&&RisingTextType != LabelType.AddExp)
        {
            MyTransform.localScale = new Vector3(0.1f, 0.1f, 1f);
        }
        switch (RisingTextType)
        {
            case LabelType.AddExp:
                break;
            case LabelType.AddHp:
                // The float call gives any x offset from -40 to 40. The int call for reviseY
                // excludes its upper bound, so the rise is 68 to 114.
                reviseX = Random.Range(-40f, 40f);
                reviseY = Random.Range(68, 115);
                MyTransform.localPosition += new Vector3(reviseX, reviseY, 0f);
                scaleTo = transform.DOScale(new Vector3(ScaleX * 1.6f,
                    ScaleX * 1.6f, 1F), 0.5f).SetEase(Ease.OutElastic).OnComplete(next);
                break;
            case LabelType.CutHp:
                Vector3 nextPos = MyTransform.localPosition;
                float CutReviseX = 0;
                float CutReviseY = 0;
                // Double hits skip direction placement and stay where they spawned, only pulsing
                // in scale.
                if (RisingCutType != CutType.Double)
                {
                    switch (RisingTextDir)
                    {
                        case LabelDir.Left:
                            nextPos = new Vector3(MyTransform.localPosition.x, Posv3.y + 40, MyTransform.localPosition.z);
                            MyTransform.localPosition = nextPos;
                            // The int range gives a rise of 5 to 35 units.
                            CutReviseY = Random.Range(5, 36);
                            nextPos = new Vector3(nextPos.x - 70, nextPos.y + CutReviseY, nextPos.z);
                            break;
                        case LabelDir.Right:
                            nextPos = new Vector3(Posv3.x + 34, Posv3.y + 40, MyTransform.localPosition.z);
                            MyTransform.localPosition = nextPos;
                            CutReviseY = Random.Range(5, 36);
                            nextPos = new Vector3(nextPos.x + 70, nextPos.y + CutReviseY, nextPos.z);
                            break;
                        case LabelDir.TopRight:
                            nextPos = new Vector3(Posv3.x + 120, Posv3.y + 120, MyTransform.localPosition.z);
                            MyTransform.localPosition = nextPos;
                            CutReviseX = Random.Range(-5, 6);
                            CutReviseY = Random.Range(5, 10);
                            nextPos = new Vector3(nextPos.x + CutReviseX, nextPos.y + CutReviseY, nextPos.z);
                            break;
                        case LabelDir.Top:
                            nextPos = new Vector3(Posv3.x + 26, Posv3.y + 83, MyTransform.localPosition.z);
                            MyTransform.localPosition = nextPos;
                            CutReviseX = Random.Range(-5, 6);
                            nextPos = new Vector3(nextPos.x + CutReviseX, nextPos.y + 30, nextPos.z);
                            break;
                        case LabelDir.Down:
                            // Subtracting (-6, 40, 0) moves the text 6 right and 40 down.
                            nextPos = nextPos - new Vector3(-6, 40, 0);
                            CutReviseX = Random.Range(-5, 6);
                            MyTransform.localPosition = nextPos; 
                            nextPos = new Vector3(nextPos.x + CutReviseX, nextPos.y - 15, nextPos.z);
                            break;
                        default:
                            break;
                    }
                }
                switch (RisingCutType)
                {
                    case CutType.Empty:
                        scaleTo = transform.DOScale(new Vector3(ScaleX * 1.6f,
                                                            ScaleX * 1.6f, 1F), 0.25f).SetEase(Ease.OutBack);
                        // The 0.12 s move ends before the 0.25 s scale, and its callback starts
                        // the 0.35 s pause before the second phase.
                        moveTo = transform.DOLocalMove(nextPos, 0.12f, false).SetEase(Ease.Linear).OnComplete(CutHpNext);
                        break;
                    case CutType.Double:
                        DoubleInjurySprite.SetActive(true);
                        // nextPos is reused to hold the current scale. v3Move keeps it so
                        // DoubleCutHpNext can shrink back to it after the 0.05 s bump to 1.6
                        // times.
                        nextPos = MyTransform.localScale;
                        v3Move = nextPos;
                        scaleTo = transform.DOScale(new Vector3(MyTransform.localScale.x * 1.6f,
                                        MyTransform.localScale.y * 1.6f, 1F), 0.05f).SetEase(Ease.Linear).OnComplete(DoubleCutHpNext);
                        break;
                    case CutType.Highest:
                        HighestSprite.SetActive(true);
                        int CutReviseHighest = 0;
                        // Highest text jumps up 40 to 64 units at once, then slides 70 left over
                        // 0.18 s before a random pause.
                        CutReviseHighest = Random.Range(40, 65);
                        nextPos = new Vector3(nextPos.x, nextPos.y + CutReviseHighest, MyTransform.localPosition.z);
                        MyTransform.localPosition = nextPos;
                        nextPos = new Vector3(nextPos.x - 70, nextPos.y, nextPos.z);
                        moveTo = transform.DOLocalMove(nextPos, 0.18f, false).SetEase(Ease.OutCubic).OnComplete(HighestCutHpNext);
                        break;
                    case CutType.Miss:
                        scaleTo = transform.DOScale(new Vector3(0.8f,0.8f, 1F), 0.5f).SetEase(Ease.OutBack);
                        moveTo = transform.DOLocalMove(nextPos, 0.15f, false).SetEase(Ease.Linear).OnComplete(CutHpNext); 
                        break;
                    case CutType.Buff:
                        scaleTo = transform.DOScale(new Vector3(0.35F, 0.35F, 1F), 0.5f).SetEase(Ease.OutBack);
                        // AddBuff returns the lowest free shared slot, or -1 when all five are
                        // taken, in which case no offset is added. Slot 1, for example, shifts the
                        // target by (50, 45).
                        buffBlockIndex = AddBuff();
                        if (buffBlockIndex != -1)
                        {
                            nextPos += buffv3Blocks[buffBlockIndex];
                        }
                        moveTo = transform.DOLocalMove(nextPos, 0.15f, false).SetEase(Ease.Linear).OnComplete(BuffFadeOut);
                        break;
                    default:
                        break;
                }
                break;
            default:
                break;
        }
    }

    void next()
    {
        // Holds for 0.5 s, shrinks to 0.1 over 0.2 s, then recycles.
        scaleTo = transform.DOScale(new Vector3(0.1f, 0.1f, 1F), 0.2f).SetEase(Ease.Linear).SetDelay(0.5f).OnComplete(Destroy_this);
    }
    private void CutHpNext()
    {
        StartCoroutine(CutHpNextWaitTime());
    }
     IEnumerator CutHpNextWaitTime()
    {
        yield return new WaitForSeconds(0.35f);
        CutHpNext2();
    }
     void CutHpNext2()
    {
        Vector3 nextPos = MyTransform.localPosition;
        float CutReviseX = 0;
        float IntCutReviseY = 0;
        int symbolCutReviseY = 0;
        // Left and Right drift outward and jump up or down by a random sign, since Random.Range(0,
        // 2) returns 0 or 1. TopRight falls through to default and does not move.
        switch (RisingTextDir)
        {
            case LabelDir.Left:
                CutReviseX = Random.Range(5, 13);
              IntCutReviseY = Random.Range(50, 60);
              symbolCutReviseY = Random.Range(0, 2);
              if (symbolCutReviseY == 0)
              {
                  nextPos = new Vector3(nextPos.x - CutReviseX, nextPos.y + IntCutReviseY, nextPos.z);
              }
              else
              {
                  nextPos = new Vector3(nextPos.x - CutReviseX, nextPos.y - IntCutReviseY, nextPos.z);
              }
                break;
            case LabelDir.Right:
                CutReviseX = Random.Range(5, 13);
                IntCutReviseY = Random.Range(60, 70);
                symbolCutReviseY = Random.Range(0, 2);
                if (symbolCutReviseY == 0)
                {
                    nextPos = new Vector3(nextPos.x + CutReviseX, nextPos.y + IntCutReviseY, nextPos.z);
                }
                else
                {
                    nextPos = new Vector3(nextPos.x + CutReviseX, nextPos.y - IntCutReviseY, nextPos.z);
                }
                break;
            case LabelDir.Top:
                nextPos = new Vector3(nextPos.x, nextPos.y + 45, nextPos.z);
                break;
            case LabelDir.Down:
                nextPos = new Vector3(nextPos.x, nextPos.y - 40, nextPos.z);
                break;
            default:
                break;
        }
        // Miss text keeps its alpha and scale and is recycled when the move ends. For other types,
        // the 0.25 s scale finishes first, and its Destroy_this kills the 0.3 s move.
        if (RisingCutType != CutType.Miss)
        {
            AlphaBegin = true;
        }
        if (RisingCutType != CutType.Miss)
        {
            scaleTo = transform.DOScale(new Vector3(ScaleX, ScaleX, 1F), 0.25f).SetEase(Ease.Linear).OnComplete(Destroy_this);
        }
        moveTo = transform.DOLocalMove(nextPos, 0.3f, false).SetEase(Ease.Linear).OnComplete(Destroy_this);

    }
     void DoubleCutHpNext()
    {
        DoubleCutHpNext(v3Move);
    }
     private void DoubleCutHpNext(Vector3 v3)
    {
        // Restores the saved scale over 0.05 s and recycles after 1 s.
        StartCoroutine(DoubleCutHpNextWaitTime());
        scaleTo = transform.DOScale(new Vector3(v3.x,
                                        v3.y, 1F), 0.05f).SetEase(Ease.Linear);
    }
     IEnumerator DoubleCutHpNextWaitTime()
    {
        yield return new WaitForSeconds(1f);
        Destroy_this();
    }

    private void HighestCutHpNext()
    {
        StartCoroutine(HighestCutHpNextWaitTime());
    }
     IEnumerator HighestCutHpNextWaitTime()
    {
        // Pauses for a float-range 0.2 to 0.5 s.
        float rand0 = Random.Range(0.2f, 0.5f);
        yield return new WaitForSeconds(rand0);
        HighestCutHpNext2();
    }
     void HighestCutHpNext2()
    {
        Vector3 nextPos = MyTransform.localPosition;
        float CutReviseX = 0;
        int symbolCutReviseY = 0;
        // Drifts 15 to 42 units left or right at random over 0.45 s while Update fades the text.
        CutReviseX = Random.Range(15, 43);
        symbolCutReviseY = Random.Range(0, 2);
        if (symbolCutReviseY == 0)
        {
            nextPos = new Vector3(nextPos.x - CutReviseX, nextPos.y, nextPos.z);
        }
        else
        {
            nextPos = new Vector3(nextPos.x + CutReviseX, nextPos.y, nextPos.z);
        }
        AlphaBegin = true;
        moveTo = transform.DOLocalMove(nextPos, 0.45f, false).SetEase(Ease.Linear).OnComplete(Destroy_this);

    }
    #region buff
     /// <summary>
     /// These five offsets are static, so all instances share them. buffv3BlockFlags marks which
     /// slots are in use so that concurrent buff texts take different offsets; slot 0 adds nothing.
     /// </summary>
     static Vector3[] buffv3Blocks = { new Vector3(0, 0) ,
                                        new Vector3(50, 45) ,
                                        new Vector3(90, 3) ,
                                        new Vector3(5, 54) ,
                                        new Vector3(3, 90) ,};
     static bool[] buffv3BlockFlags = { false, false, false,false,false };
     int buffBlockIndex = -1;

     int AddBuff()
    {
        // Scans in order, so the lowest free slot is claimed and marked taken.
        for (int i = 0; i < 5; i++)
        {
            if (!buffv3BlockFlags[i])
            {
                buffv3BlockFlags[i] = true;
                return i;
            }
        }
        return -1;
    }
     void RemoveBuff(int index)
    {
        // Out-of-range indexes, including -1 from a failed AddBuff, are ignored.
        if (index > -1 && index < buffv3BlockFlags.Length)
        {
            buffv3BlockFlags[index] = false;
        }
    }

     void BuffFadeOut()
    {
        StartCoroutine(DoFadeOut());
    }
     IEnumerator DoFadeOut()
    {
        // After 0.1 s, fades LabelAppend1 from 1 to 0 over about one second of scaled time, then
        // frees the slot and recycles.
        yield return new WaitForSeconds(.1f);
        float time = 1f;
        while (true)
        {
            time -= Time.deltaTime;
            LabelAppend1.alpha = time;
            if (time <= 0f)
            {
                break;
            }
            yield return null;
        }
        RemoveBuff(buffBlockIndex);
        Destroy_this();
    }
    #endregion

    void Destroy_this()
    {
        // The first matching substring wins, so a name containing both "Add" and "Miss" goes to
        // AddPool. A name matching none is not recycled, though the resets below still run.
        if (ObjName.Contains("MainCut"))
        {
            PoolManager.Instance().Recycle("MainCutPool", transform);
        }
        else if (ObjName.Contains("Add"))
        {
            PoolManager.Instance().Recycle("AddPool", transform);
        }
        else if (ObjName.Contains("Crit"))
        {
            PoolManager.Instance().Recycle("CritPool", transform);
        }
        else if (ObjName.Contains("Highest"))
        {
            PoolManager.Instance().Recycle("HighestPool", transform);
        }
        else if (ObjName.Contains("Miss"))
        {
            PoolManager.Instance().Recycle("MissPool", transform);
        }
        else if (ObjName.Contains("TextPrefab"))
        {
            PoolManager.Instance().Recycle("MonsterCutPool", transform);
        }
        else if (ObjName.Contains("Buff"))
        {
            PoolManager.Instance().Recycle("BuffPool", transform);
        }
        // Resets the fade so a reused instance starts fully visible with no fade pending.
        AlphaBegin = false;
        AlphaTime = 0;
        if (Label != null && Label.alpha < 1f)
        {
            Label.alpha = 1;
        }
        if (LabelAppend1 != null && LabelAppend1.alpha < 1f)
        {
            LabelAppend1.alpha = 1;
        }
        if (mPanel != null && mPanel.alpha <1f)
        {
            mPanel.alpha = 1;
        }
        moveTo.Kill();
        scaleTo.Kill();
    }
    void Update()
    {
        if (AlphaBegin)
        {
            // Unscaled time makes the fade run at real time regardless of slow motion or a pause.
            AlphaTime += Time.unscaledDeltaTime;
            // Drops alpha by 0.04 every 0.05 s of real time, about 0.8 per second, so full alpha
            // reaches 0 after 25 steps, about 1.25 s. Label is used when there is no panel.
            if (AlphaTime >= 0.05f)
            {
                AlphaTime = 0;
                if (mPanel != null)
                {
                    mPanel.alpha -= 0.04f;
                }
                else
                {
                    Label.alpha -= 0.04f;
                }
            }
        }
    }
}

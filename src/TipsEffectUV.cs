/*
 * Loops a frame animation by setting sprite names to mHead plus a frame number. It drives either a
 * list of NGUI sprites or a single tk2d sprite, as mSpriteType chooses. Update advances its own
 * timer, steps one frame each time mSpeed seconds pass, and, when mEffectPlayTimeCount is nonzero,
 * stops stepping after that much play time. With mDelay set, it then hides the sprites for
 * mDelayTime and starts playing again. The helper methods only show, hide or rename the entries of
 * mEffectSprites.
 */
using Com.Game.Data;
using System.Collections.Generic;
using Com.Game.Manager;
using UnityEngine;
using Com.Game.Utils;

public class TipsEffectUV : MonoBehaviour
{
    public enum SpriteType
    {
        UIsprite,
        TK2DSprite
    }

    public SpriteType mSpriteType;

    public tk2dSprite mEffecTk2DSprite;

    public List<UISprite> mEffectSprites;

    public bool mDelay;

    public float mDelayTime;

    public string mHead = string.Empty;

    /// <summary>
    /// 0 means play without end; any other value is the total seconds of play before the pause
    /// branch takes over.
    /// </summary>
    public float mEffectPlayTimeCount;

    float mEffectPlayTime;

    public int mCount;

    public float mSpeed;

    /// <summary>
    /// Current frame suffix. It wraps from mCount back to 0, so the frames used run from 0 to
    /// mCount inclusive; with mCount 7 there are eight frames.
    /// </summary>
    public int mEffectFrame;

    /// <summary>
    /// Seconds since the last frame step. During a pause it keeps counting from that step.
    /// </summary>
    float mEffectTime;

    public bool mIsMakePixelPerfect;

    void Update()
    {
        // Dividing by timeScale keeps the speed steady while the game is slowed; the timer holds
        // while timeScale is zero.
        if (Time.timeScale > 0f)
        {
            mEffectTime += Time.deltaTime / Time.timeScale;
        }
        if (mEffectPlayTimeCount == 0 || mEffectPlayTime < mEffectPlayTimeCount)
        {
            if (mEffectTime >= mSpeed)
            {
                // Adds the whole elapsed interval, so play time tracks the time that actually
                // passed. For example, with mSpeed 0.1 and mEffectPlayTimeCount 1, about ten frame
                // steps happen before the pause.
                mEffectPlayTime += mEffectTime;
                if (mSpriteType == SpriteType.UIsprite)
                {
                    ReSetEffectSpriteNames();
                }
                else
                {
                    mEffecTk2DSprite.SetSprite(mHead + mEffectFrame);
                }

                mEffectTime = 0;
                mEffectFrame++;
                // The test is greater-than, so frame mCount is shown once before the wrap to 0.
                if (mEffectFrame > mCount)
                {
                    mEffectFrame = 0;
                }
            }
        }
        else
        {
            // Without mDelay, once the play time is used up nothing more happens and the last
            // frame stays on screen.
            if (mDelay)
            {
                if (mSpriteType == SpriteType.UIsprite)
                {
                    HideEffectSprites();
                }
                else
                {
                    mEffecTk2DSprite.enabled = (false);
                }

                // The pause is measured from the last frame shown. Resetting mEffectPlayTime sends
                // the next Update back into the play branch, and mEffectFrame continues from where
                // it stopped.
                if (mEffectTime >= mDelayTime)
                {
                    mEffectTime = 0;
                    mEffectPlayTime = 0;

                    if (mSpriteType == SpriteType.UIsprite)
                    {
                        ShowEffectSprites();
                    }
                    else
                    {
                        mEffecTk2DSprite.enabled = (true);
                    }
                }
            }
        }
    }

    void ShowEffectSprites()
    {
        foreach (UISprite item in mEffectSprites)
        {
            item.enabled = (true);
        }
    }

    void HideEffectSprites()
    {
        foreach (UISprite item in mEffectSprites)
        {
            item.enabled = (false);
        }
    }

    void ReSetEffectSpriteNames()
    {
        string spriteName = mHead + mEffectFrame;
        foreach (var item in mEffectSprites)
        {
            item.spriteName = spriteName;
            if (mIsMakePixelPerfect)
            {
                // Resizes each sprite to the size of its current frame.
                item.MakePixelPerfect();
            }
        }
    }
}

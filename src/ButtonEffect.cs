/*
 * Attaches an animated sprite effect as a child of a target widget and lets callers show, hide or
 * recolour it. OnEnable builds the effect once through AddButtonEffect, which creates the child
 * object and then adds a sprite and an AFFrameAnimation to it, and reuses that object on later
 * enables. selfActive holds the requested visibility, so a SetActive call made before the object
 * exists is applied when OnEnable creates it. ChangeColor looks the colour up in colorDic and
 * restarts the animation with that prefix.
 */
using System.Collections.Generic;
using UnityEngine;

public class ButtonEffect : MonoBehaviour
{
    public UIWidget spriteTarget;//特效的目标 如果为空则不显示特效 目标
    public Vector3 offset = new Vector3(0, 8, 0);//偏移
    private GameObject obj;//保留按钮特效
    private bool selfActive = true;//用于在没目标的时候 调用SetActive 的保留设置

    public enum ButtonColor
    {
        GREEN
        , RED
    }
    /// <summary>
    /// Maps each colour to the sprite-name prefix passed to ChangeAnimation. A colour missing from
    /// this map makes ChangeColor return without doing anything. The GREEN prefix is the same one
    /// NewAFFrameAnimation sets as the starting prefix.
    /// </summary>
    private Dictionary<ButtonColor, string> colorDic = new Dictionary<ButtonColor, string>(){
        {ButtonColor.GREEN,"lvan"}
        ,{ButtonColor.RED,"hongan"}
    };

    void OnEnable()
    {
        if (spriteTarget)
        {
            // The effect object is created on the first enable and reused afterwards.
            if (!obj)
                obj = AddButtonEffect(spriteTarget);
            // Runs on every enable, so a visibility chosen while this component was disabled, or
            // before the effect existed, still takes effect.
            obj.SetActive(selfActive);
        }
    }

    /// <summary>
    /// 是否显示按钮特效
    /// </summary>
    public void SetActive(bool active)
    {
        // Stored even when obj is null so that OnEnable can apply it once the effect is built.
        selfActive = active;
        if(obj)
            obj.SetActive(selfActive);
    }

    /// <summary>
    /// 换色
    /// </summary>
    /// <param name="buttonColor"></param>
    public void ChangeColor(ButtonColor buttonColor)
    {
        if (!colorDic.ContainsKey(buttonColor)) return;
        var afFrame = obj.GetComponent<AFFrameAnimation>();
        // Uses the same frame range, 0 to 7, and the same 0.125 interval that NewAFFrameAnimation
        // sets up, so only the prefix changes.
        afFrame.ChangeAnimation(colorDic[buttonColor], 0, 7, 0.125f);
    }

    /// <summary>
    /// 按钮特效
    /// </summary>
    private GameObject AddButtonEffect(UIWidget widget)
    {
        //创建对象
        var obj = NewGameObject(widget);
        //添加动画组建
        AddAFFrameAnimation(obj, widget);
        return obj;
    }

    private GameObject NewGameObject(UIWidget widget)
    {
        // The parent is assigned before scale and position in the initializer, so both are set in
        // the widget's local space. The layer is copied from the widget.
        return new GameObject
        {
            transform =
            {
                parent = widget.transform,
                localScale = Vector3.one,
                localPosition = offset
            },
            name = "ButtonEffect",
            layer = widget.gameObject.layer,
        };
    }

    /// <summary>
    /// 添加动画帧组建
    /// </summary>
    private void AddAFFrameAnimation(GameObject obj, UIWidget widget)
    {
        var spr = NewSprite(obj, widget);
        NewAFFrameAnimation(obj, spr);
    }

    private UISprite NewSprite(GameObject obj, UIWidget widget)
    {
        var spr = obj.AddComponent<UISprite>();
        spr.atlas = widget.GetAtlas();
        // One depth above the target, so the effect draws over it.
        spr.depth = widget.depth + 1;
        return spr;
    }

    private void NewAFFrameAnimation(GameObject obj, UISprite spr)
    {
        var afFrame = obj.AddComponent<AFFrameAnimation>();
        afFrame.spriteList = new List<UISprite>();
        afFrame.spriteList.Add(spr);
        afFrame.prefix = "lvan";
        afFrame.suffixBegin = 0;
        afFrame.suffixEnd = 7;
        afFrame.updateTime = 0.125f;
    }
}

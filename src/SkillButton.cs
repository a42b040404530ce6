using UnityEngine;

/// <summary>
/// Separates a single tap from a double tap. Both are held for 0.2 s of unscaled time, and a double
/// tap takes priority over the single tap that came with it.
/// </summary>
public class SkillButton : MonoBehaviour {
	
	public GameObject target;
	public string oneClickFunctionName;
	public string doubleClickFunctionName;
	public string Msg;
	
	public bool openDoubleClick = true;
	
	private float _time = 0;
	
	private bool oneClick = false;
	private bool doubleClick = false;
	private float clickTime = 0.0f;
	
	void Update()
	{
		if(doubleClick || oneClick)
		{
			if(clickTime > 0.2f)
			{
				if(doubleClick)
				{
					if(!openDoubleClick)
					{
						ClickSend();
					}
					else
					DoubleClickSend();
				}
				else if(oneClick)
				{
					ClickSend();
				}
				oneClick = false;
				doubleClick = false;
				clickTime = 0.0f;
			}
			else
			{
				// Unscaled time keeps the window in real time while the game is slowed or paused.
				clickTime += Time.unscaledDeltaTime;
			}
		}
	}
	
	/// <summary>
	/// 响应单击
	/// </summary>
	void OnClick()
	{
		oneClick = true;
	}
	
	/// <summary>
	/// 向接收对象发消息
	/// </summary>
	void ClickSend()
	{
		target.SendMessage(oneClickFunctionName,Msg,SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// 响应双击
	/// </summary>
	void OnDoubleClick()
	{
		doubleClick = true;
	}
	
	/// <summary>
	/// 向接收对象发消息
	/// </summary>
	void DoubleClickSend()
	{
		target.SendMessage(doubleClickFunctionName,Msg,SendMessageOptions.DontRequireReceiver);
	}
}

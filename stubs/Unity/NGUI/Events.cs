// Stand-in for the NGUI plug-in: event delegates and touch-driven controls (UIEventListener, UIEventTrigger, UIButton, UIToggle, UIInput, UIProgressBar, UISlider, UIScrollBar).
// A touch is a call of the widget's OnClick() / OnPress(bool), directly or by name through GameObject.SendMessage.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	readonly Callback mCallback;

	public EventDelegate(Callback call)
	{
		mCallback = call;
	}

	public void Execute()
	{
		if (mCallback != null)
			mCallback();
	}

	// Runs every delegate of the list; a handler may change the list while it runs.
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null)
			return;
		foreach (EventDelegate del in list.ToArray())
		{
			if (del != null)
				del.Execute();
		}
	}
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);

	public VoidDelegate onClick;
	public BoolDelegate onPress;
	public VoidDelegate onDragStart;
	public VoidDelegate onDragEnd;

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null)
			listener = go.AddComponent<UIEventListener>();
		return listener;
	}

	public void OnClick()
	{
		if (onClick != null)
			onClick(gameObject);
	}

	public void OnPress(bool isPressed)
	{
		if (onPress != null)
			onPress(gameObject, isPressed);
	}

	public void OnDragStart()
	{
		if (onDragStart != null)
			onDragStart(gameObject);
	}

	public void OnDragEnd()
	{
		if (onDragEnd != null)
			onDragEnd(gameObject);
	}
}

public class UIEventTrigger : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public List<EventDelegate> onPress = new List<EventDelegate>();
	public List<EventDelegate> onRelease = new List<EventDelegate>();

	public void OnClick()
	{
		EventDelegate.Execute(onClick);
	}

	public void OnPress(bool pressed)
	{
		EventDelegate.Execute(pressed ? onPress : onRelease);
	}
}

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
	// Runs on press-down only.
	public List<EventDelegate> onPress = new List<EventDelegate>();

	string mNormalSprite;

	// The sprite shown while the button is idle; setting it also shows it on the button's UISprite.
	public string normalSprite
	{
		get { return mNormalSprite; }
		set
		{
			mNormalSprite = value;
			UISprite sprite = GetComponent<UISprite>();
			if (sprite != null)
				sprite.spriteName = value;
		}
	}

	public void OnClick()
	{
		if (enabled)
			EventDelegate.Execute(onClick);
	}

	public void OnPress(bool isPressed)
	{
		if (enabled && isPressed)
			EventDelegate.Execute(onPress);
	}
}

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	// Sends functionName to the target with this button's object, as the button's click.
	public void OnClick()
	{
		if (enabled && target != null && !string.IsNullOrEmpty(functionName))
			target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

public class UIButtonScale : MonoBehaviour
{
}

public class UIToggle : MonoBehaviour
{
	public List<EventDelegate> onChange = new List<EventDelegate>();

	bool mValue;

	public bool value
	{
		get { return mValue; }
		set { Set(value); }
	}

	public void Set(bool state)
	{
		if (mValue == state)
			return;
		mValue = state;
		EventDelegate.Execute(onChange);
	}

	public void OnClick()
	{
		if (enabled)
			Set(!mValue);
	}
}

public class UIInput : MonoBehaviour
{
	string mValue = "";

	public string value
	{
		get { return mValue; }
		set { mValue = value ?? ""; }
	}
}

public class UIProgressBar : MonoBehaviour
{
	// 0 or 1 = any value; more = the value snaps to that many evenly spaced steps between 0 and 1.
	public int numberOfSteps;

	float mValue = 1f;

	public float value
	{
		get
		{
			if (numberOfSteps > 1)
				return Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1);
			return mValue;
		}
		set { mValue = Mathf.Clamp01(value); }
	}
}

public class UISlider : UIProgressBar
{
}

public class UIScrollBar : UISlider
{
}

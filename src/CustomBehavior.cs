using UnityEngine;

/// <summary>
/// The base of the game's panels. Init takes what a window is opened with (UIManager.Open hands
/// it on); Requestor takes the menu entry picked in a panel's menu.
/// </summary>
public class CustomBehavior : MonoBehaviour
{
	public virtual void Init(object param)
	{
	}

	public virtual void Requestor(FullShieldWindowMsg menu)
	{
	}
}

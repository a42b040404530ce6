using UnityEngine;

/// <summary>
/// The main game screen's controller. PowerBg_rightShow is whether the right-hand power list is
/// ticked to show; it is kept here so that it outlives the list's panel being hidden.
/// </summary>
public class GamePanelController : MonoBehaviour
{
	public bool PowerBg_rightShow;

	/// <summary>
	/// The red packet icon of the main screen, shown while a packet waits to be opened; opening the
	/// packet's panel hides it.
	/// </summary>
	public GameObject HongBaoIco;

	public void HongBaoIcoHide()
	{
		HongBaoIco.SetActive(false);
	}
}

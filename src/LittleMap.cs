using UnityEngine;

/// <summary>
/// The small map at the top right. Its right-top panel (the buttons beside the map) is open when
/// ShowRightTop, the player's choice; a panel that takes its place (the target portrait) folds it
/// away with PickUpMapPanel(false) and brings it back with PickUpMapPanel(true).
/// </summary>
public class LittleMap : MonoBehaviour
{
	public GameObject RightTopPanel;

	public bool ShowRightTop = true;

	/// <summary>
	/// The activity buttons beside the map.
	/// </summary>
	public HDTSController _HDTSController;

	public void PickUpMapPanel(bool show)
	{
		RightTopPanel.SetActive(show);
	}
}

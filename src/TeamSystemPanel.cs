using UnityEngine;

/// <summary>
/// The team window. Its tabs show lists (TeamSystem_NomalMould); the list shown sets HideDel, which
/// switching to another tab calls to hide it.
/// </summary>
public class TeamSystemPanel : MonoBehaviour
{
	public delegate void voiddel();

	public voiddel HideDel;
}

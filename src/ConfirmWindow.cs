using UnityEngine;

/// <summary>
/// The confirm window panel. OKorCancle is how it answers: true for enter, false for close.
/// </summary>
public class ConfirmWindow : MonoBehaviour
{
	public delegate void OKorCancle(bool ok);
}

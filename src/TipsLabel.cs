using UnityEngine;

/// <summary>
/// A tip line of the chat panel's tip panel (ChatMessage.TipPanel), made from the TipsLabel prefab.
/// </summary>
public class TipsLabel : MonoBehaviour
{
}

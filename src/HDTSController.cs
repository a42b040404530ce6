using UnityEngine;

/// <summary>
/// The activity buttons by the little map: one child per function, named as the function. Set as
/// Instance while it exists.
/// </summary>
public class HDTSController : MonoBehaviour
{
    public static HDTSController Instance;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Shows the function's button while the function is open, hides it otherwise.
    /// </summary>
    public void UpdateButtonState(string name)
    {
        Transform button = transform.Find(name);
        if (button != null)
        {
            button.gameObject.SetActive(Global.CheckFunActive(name));
        }
    }
}

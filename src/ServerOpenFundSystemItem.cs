using UnityEngine;

public class ServerOpenFundSystemItem : MonoBehaviour
{
}

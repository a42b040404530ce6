using UnityEngine;

public class NormalItemStruct : MonoBehaviour
{
}

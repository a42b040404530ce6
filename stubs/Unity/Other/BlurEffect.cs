// Stand-in for Unity's Standard Assets image effect BlurEffect (nothing is rendered; the settings are kept).
using UnityEngine;

public class BlurEffect : MonoBehaviour
{
	public int iterations = 3;
}

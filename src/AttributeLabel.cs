/*
 * Shows a stat name with its current value, plus an arrow and the gain when the next value is
 * higher.
 */
using UnityEngine;

public class AttributeLabel : MonoBehaviour
{
	public UILabel nowAttLabel;

	public UILabel addAttLabel;

	public GameObject arrows;

	public void Init(string attName, int nowAtt, int nextAtt)
	{
		// Two-character names are spread out, so "AB" becomes "A", seven spaces, "B".
		if (attName.Length == 2)
		{
			attName = Global.StringBuild(attName[0].ToString(), "       ", attName[1].ToString());
		}
		nowAttLabel.text = Global.StringBuild("[FFFF00FF]", attName, "[-]：", nowAtt.ToString());
		if (nextAtt > nowAtt)
		{
			arrows.SetActive(true);
			addAttLabel.gameObject.SetActive(true);
			addAttLabel.text = (nextAtt - nowAtt).ToString();
		}
	}
}

using UnityEngine;

namespace Assets.CummonScript.Unity
{
	/// <summary>
	/// A button of a list made from one prefab: its caption m_label, and the ID and Msg it hands to
	/// onClick when clicked.
	/// </summary>
	public class AfButton : MonoBehaviour
	{
		public delegate void ClickHandler(int id, string msg);

		public UILabel m_label;

		public int ID;

		public string Msg;

		public ClickHandler onClick;

		/// <summary>
		/// NGUI's click on the button's collider.
		/// </summary>
		public void OnClick()
		{
			if (onClick != null)
			{
				onClick(ID, Msg);
			}
		}

		public void SetActive(bool active)
		{
			gameObject.SetActive(active);
		}
	}
}

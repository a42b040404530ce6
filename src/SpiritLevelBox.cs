/*
 * Shows a level as a row of star sprites and a "level/max" label, growing the row by cloning the
 * first star as a template.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpiritLevelBox : MonoBehaviour
{
	public UILabel m_lbl_level;
	public Transform m_starRoot;
	public UIGrid m_grid;
	public List<UISprite> m_stars = new List<UISprite> ();

	[HideInInspector]
	public int Level;
	[HideInInspector]
	public int Max;

	/// <summary>
	/// CreateStar must make at least max stars before SetLevel indexes them; for example, Set(2, 5)
	/// shows 5 stars with 2 lit and the label 2/5.
	/// </summary>
	public void Set (int level, int max)
	{
		Level = level;
		Max = max;
		CreateStar (max);
		SetLevel ();
		m_lbl_level.text = Level + "/" + Max;
	}

	/// <summary>
	/// Needs one sample star in m_stars. Clones are added until there are num stars, then only the
	/// first num stay active. When num is below the count, nothing is cloned and the extras are
	/// hidden.
	/// </summary>
	void CreateStar (int num)
	{
		if (m_stars.Count > 0) {
			int count = m_stars.Count;
			int newStar = num - count;
			for (int i = 0; i < newStar; i++) {
				UISprite star = (UISprite)Object.Instantiate (m_stars [0]);
				star.name = "Star" + (count + i);
				star.transform.SetParent (m_starRoot);
				// Scale is reset after reparenting, because SetParent keeps the world transform by
				// default.
				star.transform.localScale = Vector3.one;
				m_stars.Add (star);
			}
			for (int i = 0; i < m_stars.Count; i++) {
				if (i < num) {
					if (!m_stars [i].gameObject.activeSelf) {
						m_stars [i].gameObject.SetActive (true);
					}
				} else {
					if (m_stars [i].gameObject.activeSelf) {
						m_stars [i].gameObject.SetActive (false);
					}
				}
			}
			m_grid.Reposition ();
		} else {
			Debug.LogError ("No Star sample!!!");
		}
	}

	void SetLevel ()
	{
		if (m_stars.Count > 0) {
			for (int i = 0; i < Max; i++) {
				if (i < Level) {
					m_stars [i].spriteName = "dz_jl_on";
				} else {
					m_stars [i].spriteName = "dz_jl_off";
				}
			}
		}
	}
}

/*
 * Shows strengthening progress as a row of star sprites, lit up to Star out of Max and cloned from
 * the first star as needed. GetStarState reports whether the row is full while Max is still below
 * Limit.
 */
using UnityEngine;
using System.Collections.Generic;

public class StrengthenStar : MonoBehaviour
{
	public Transform m_starRoot;
	public UIGrid m_grid;
	public List<UISprite> m_stars = new List<UISprite> ();

	[HideInInspector]
	public int Star;
	[HideInInspector]
	public int Max;
	[HideInInspector]
	public int Limit;

	public void Set (int star, int max, int limit)
	{
		Star = star;
		Max = max;
		Limit = limit;
		CreateStar (max);
		SetStar ();
    }

    /// <summary>
    /// True only when every shown star is lit and the cap can still grow. Star 5, Max 5 and Limit
    /// 10 give true; Limit 5 or Star 4 give false.
    /// </summary>
    public bool GetStarState()
    {
        if (Star == Max)
        {
            if (Max < Limit)
            {
                return true;
            }
        }
        return false;
    }

	/// <summary>
	/// Follows the level box's rule: clone the first star up to num, show the first num, hide the
	/// rest, then lay out the grid.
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

	void SetStar ()
	{
		if (m_stars.Count > 0) {
			// Lights the first Star of the Max stars, so Star 3 with Max 5 gives on, on, on, off,
			// off.
			for (int i = 0; i < Max; i++) {
				if (i < Star) {
					m_stars [i].spriteName = "dz_star_on";
				} else {
					m_stars [i].spriteName = "dz_star_off";
				}
			}
		}
	}
}

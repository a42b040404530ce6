/*
 * Plays a buy animation after a delay and then destroys its own object.
 */
using System;
using UnityEngine;

public class Treasure_troveSystemBuyItemMove : MonoBehaviour
{
	public Animator anim;

	public float delaytem = 1f;

	public float speedtemp = 1.35f;

	public void MoveStart(float delay)
	{
		this.anim.speed = this.speedtemp;
		base.CancelInvoke("wiat");
		// Cancelling first keeps at most one start pending. The wait is delay times delaytem
		// seconds, so a delay of 2 waits 2 seconds with the default delaytem.
		base.Invoke("wiat", delay * this.delaytem);
	}

	private void wiat()
	{
		this.anim.SetBool("start", true);
		// The object is destroyed shortly after the animation starts.
		UnityEngine.Object.Destroy(base.gameObject, 0.97499996f);
	}
}

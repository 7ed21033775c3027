/*
 * Links paired portals: a player entering one is moved to target, and target's teleported flag
 * stops an instant bounce back until the player leaves it.
 */
using UnityEngine;

public class portal : MonoBehaviour 
{
	public bool teleported;

	public portal target;

	void OnTriggerEnter(Collider c)

	{
		if (c.CompareTag ("Player") && !teleported) {
			if (teleported == false) {
					target.teleported = true;
					c.gameObject.transform.position = target.gameObject.transform.position;
			}
		}
	}

	void OnTriggerExit(Collider c)
	{
		if(c.CompareTag("Player"))
		{
			teleported = false;
		}
	}
}

/*
 * Counts time down each frame, shows the sprite once three seconds or less remain, and loads the
 * Play scene at zero.
 */
using UnityEngine;

public class Logo : MonoBehaviour {

	public float time;
	public float maxTime;
	public GameObject symeria;

	void Update ()
	{
		time = Mathf.Clamp(time, 0, maxTime);
		time -= Time.deltaTime;

		if(time <= 0)
		{
			
			Application.LoadLevel("Play");
		}

		if(time <= 3)
		{
			symeria.GetComponent<SpriteRenderer>().enabled = true;
		}
	}
}

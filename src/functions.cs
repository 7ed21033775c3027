/*
 * Each left mouse press flips ON and turns the Animators on both L and R on or off to match, so
 * they pause and resume together.
 */
using UnityEngine;

public class functions : MonoBehaviour {

	public GameObject player;
	public GameObject L;
	public GameObject R;

	public bool ON;
	
	// Update is called once per frame
	void Update () {

		if(Input.GetMouseButtonDown(0))
		{
			ON = !ON;
			
			if(ON)
			{
				L.GetComponent<Animator>().enabled = true;
				R.GetComponent<Animator>().enabled = true;
			}
			if(!ON)
			{
				L.GetComponent<Animator>().enabled = false;
				R.GetComponent<Animator>().enabled = false;
			}
		}
	}
}

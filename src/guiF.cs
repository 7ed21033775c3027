/*
 * A clickable menu button: play loads Arcade, and quit exits the application.
 */
using UnityEngine;

public class guiF : MonoBehaviour {

	public bool play;
	public bool quit;

	void OnMouseDown()
	{
		if(play)
		{
			Application.LoadLevel ("Arcade");
		}
		if(quit)
		{
			Application.Quit();
		}
	}
}

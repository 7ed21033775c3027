using UnityEngine;

public class timer : MonoBehaviour 
{
	public string scenes;
	
	public float tim = 100f;
	public float time = 600f;
	public float maxTime = 100f;

    void Update()
    {
        // The bar width is half the screen width scaled by time / maxTime, and at most half the
        // screen. On a 1080-pixel-wide screen with time 50 and maxTime 100, the width is 270.
        tim = Screen.width / 2 * time / maxTime;
        tim = Mathf.Clamp(tim, -1f, Screen.width / 2);

        if (time > 0)
        {
            time -= Time.deltaTime;
        }
        if (time <= 0)
        {
            Application.LoadLevel(scenes);
        }
    }

    void OnGUI()
    {
        // The box label shows the raw remaining seconds.
        GUI.Box(new Rect(Screen.width / 4, Screen.height / 20, tim, Screen.height / 32), "" + time);
    }
}

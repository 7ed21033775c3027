/*
 * Switches between control modes. Clicking the accelerometer button sets ControllerAc to tilt and
 * shows the touch button, and the touchpad button does the reverse. Escape reloads Play.
 */
using UnityEngine;

public class options : MonoBehaviour
{
    public bool touchpad;
    public bool accelerometer;
    public GameObject touch;
    public GameObject acc;
    public GameObject player;

    void OnMouseUp()
    {
        if (accelerometer)
        {
            // Each button hides itself and shows the other button, so the next click switches the
            // mode back.
            acc.SetActive(false);
            touch.SetActive(true);
            player.GetComponent<ControllerAc>().acceler = true;
            player.GetComponent<ControllerAc>().touchPad = false;
        }

        if (touchpad)
        {
            touch.SetActive(false);
            acc.SetActive(true);
            player.GetComponent<ControllerAc>().acceler = false;
            player.GetComponent<ControllerAc>().touchPad = true;
        }

    }

    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel("Play");
            PlayerPrefs.Save();
        }
    }
}

using UnityEngine;

public class ControllerAc : MonoBehaviour
{

    public bool acceler;
    public bool touchPad;

    public float speed = 10;

    void Update()
    {

        Vector3 m = Vector3.zero;
        // Tilt drives local y movement, capped at 1 as in move.cs.
        if (acceler)
        {
            m.y = Input.acceleration.x;
            if (m.sqrMagnitude > 1)
            {
                m.Normalize();
            }
        }

        // A touch held on the left half of the screen moves the player left, on the right half right.
        if (touchPad && Input.GetMouseButton(0))
        {
            m.y = Input.mousePosition.x < Screen.width / 2 ? -1 : 1;
        }

        transform.Translate(m * speed * Time.deltaTime);
    }
}

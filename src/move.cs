/*
 * A and D move the player along this object's up axis at speed units per second, and device tilt
 * moves this object itself.
 */
using UnityEngine;

public class move : MonoBehaviour
{

    public float speed;

    public GameObject player;

    public float speedAC = 10;

    void Update()
    {

        if (Input.GetKey(KeyCode.A))
        {
            player.transform.position -= transform.up * speed * Time.deltaTime;
        }

        if (Input.GetKey(KeyCode.D))
        {
            player.transform.position += transform.up * speed * Time.deltaTime;
        }

        Vector3 m = Vector3.zero;
        m.y = Input.acceleration.x;
        // Only the y component is set, so this caps the tilt at 1 and speedAC becomes the top tilt
        // speed per second.
        if (m.sqrMagnitude > 1)
        {
            m.Normalize();
        }

        m *= Time.deltaTime;
        transform.Translate(m * speedAC);

    }
}

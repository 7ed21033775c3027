/*
 * Catches objects that get past the player. Each bonus-tagged object it touches is destroyed and
 * takes one from cubezzz, and when cubezzz reaches zero the Play scene reloads. Objects tagged
 * "destr" are simply removed, and those tagged "Destroy" are removed only when plane is set.
 * Update writes the count to the label every frame.
 */
using UnityEngine;

public class destr : MonoBehaviour
{

    public GameObject pp;
    public bool plane;
    public GUIText cubez;
    public float cubezzz = 3f;

    public bool A;
    public bool F;

    public AudioClip sound_bon_1;

    // Update is called once per frame
    void Update()
    {
        cubez.GetComponent<GUIText>().text = cubezzz.ToString();
    }

    void OnTriggerEnter(Collider c)
    {
        if (plane == true)
            if (c.gameObject.tag == "Destroy")
            {
                GameObject.Destroy(c.gameObject);
            }

        if (c.CompareTag("bonus"))
        {
            Destroy(c.gameObject);
            cubezzz--;
        }

        if (c.CompareTag("bonus_red"))
        {
            Destroy(c.gameObject);
            cubezzz--;
        }

        if (c.CompareTag("bonus_green"))
        {
            Destroy(c.gameObject);
            cubezzz--;
        }

        if (c.CompareTag("bonus_blue"))
        {
            Destroy(c.gameObject);
            cubezzz--;
        }

        if (c.CompareTag("bonus_yellow"))
        {
            Destroy(c.gameObject);
            cubezzz--;
        }

        if (c.CompareTag("bonus_purple"))
        {
            Destroy(c.gameObject);
            cubezzz--;
        }

        if (c.CompareTag("bonus_orange"))
        {
            Destroy(c.gameObject);
            cubezzz--;
        }

        // This runs after every trigger, not only bonus ones. With the default of 3, the third
        // missed bonus reloads the scene.
        if (cubezzz <= 0)
        {
            Application.LoadLevel("Play");
        }

        if (c.CompareTag("destr"))
        {
            Destroy(c.gameObject);
        }

        if (c.gameObject.tag == "destr")
        {
            Destroy(c.gameObject);
        }
    }
}

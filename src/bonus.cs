/*
 * Handles the player's pickups and hits. Each trigger with a tagged object adds points or costs a
 * life, shows a light colour, spawns effects and a sound, and destroys the object. The score
 * raises a best score that Start loads from PlayerPrefs and OnDestroy writes back, and Update uses
 * the score to set the background scroll speed and spawner height. Losing the last life reloads
 * the Play scene only when arc_2 is set.
 */
using UnityEngine;

public class bonus : MonoBehaviour
{
    /// <summary>
    /// Running points, raised by every bonus-tagged trigger and read each frame by Update to pick
    /// the difficulty step.
    /// </summary>
    public float score;
    public float BestScore_AR;
    public float BestScore_F;
    public float scFall;
    public GameObject bon;
    public GameObject player;
    public GameObject bonuses;
    public GameObject bonuses_green;
    public GameObject bonuses_red;
    public GameObject bonuses_yellow;
    public GameObject lightING;
    public GameObject plane;
    public GameObject spawnObj;
    public string scenes;
    public float up = 100000f;
    public float cubezzz = 3f;
    /// <summary>
    /// Lives: each "destr" hit takes one, and at zero or below the scene reloads if arc_2 is set.
    /// </summary>
    public float hp = 3f;
    /// <summary>
    /// When for_time is set, this drops by one per frame, not per second, so its pace follows the
    /// frame rate.
    /// </summary>
    public float ti = 10000f;
    public bool for_time;
    /// <summary>
    /// Gates every best-score read, write and label update in this class.
    /// </summary>
    public bool BestScore_Arc = true;
    public bool SAVING;
    public TextMesh t;
    public TextMesh heart;
    public TextMesh sco;
    public TextMesh BS;
    public GUIText bonFall;

    public ParticleSystem neon;
    public ParticleSystem sparks;

    public ParticleSystem neonGreen;
    public ParticleSystem GreenSparks;

    public ParticleSystem neonRed;
    public ParticleSystem RedSparks;

    public ParticleSystem neonYellow;
    public ParticleSystem YellowSparks;

    public ParticleSystem neonblue;
    public ParticleSystem BlueSparks;

    public ParticleSystem neonOrange;
    public ParticleSystem OrangeSparks;

    public ParticleSystem neonPurple;
    public ParticleSystem PurpleSparks;

    public ParticleSystem AntiNeon;
    public ParticleSystem ANSparks;
    public bool arc_1;
    public bool FT_1;
    public bool arc_2;
    public bool FT_2;

    public bool BestScore_FT;

    public AudioClip bon_1;
    public AudioClip bon_2;

    /// <summary>
    /// Holds the score as it was in Start; it is stored under "SAV_AR" only when SAVING is set.
    /// </summary>
    public float SAV_AR;
    public float SAV_F;
    void Start()
    {
        // The light stays off until a pickup turns it on, and each "destr" hit turns it off again.
        lightING.GetComponent<Light>().enabled = false;
        //PLAYERPREFS
        SAV_AR = score;

        if (BestScore_Arc)
            BestScore_AR = PlayerPrefs.GetFloat("BestScore_AR", 0f);
        if (SAVING)
        {
            if (BestScore_Arc)
                PlayerPrefs.SetFloat("SAV_AR", SAV_AR);
            if (BestScore_Arc)
                sco.GetComponent<GUIText>().text = "\nbest:" + BestScore_AR;
        }
    }


    /// <summary>
    /// The best score only ever rises from the loaded value, so writing it here never lowers the
    /// stored record.
    /// </summary>
    void OnDestroy()
    {
        if (BestScore_Arc)
            PlayerPrefs.SetFloat("BestScore_AR", BestScore_AR);
    }

    void Update()
    {

        // The thresholds run in ascending order and each later match overwrites the earlier one,
        // so the highest reached wins. For example, a score of 750 passes 300, 500 and 700,
        // leaving speed 1.0 and spawner height 15. Below 300 nothing is set, so the values from
        // the scene stay in use.
        if (score >= 300)
        {
            plane.GetComponent<scrollingTexture>().speed = 0.8f;
            spawnObj.transform.localPosition = new Vector3(1.04f, 13, 0.64f);
        }
        if (score >= 500)
        {
            plane.GetComponent<scrollingTexture>().speed = 0.9f;
            spawnObj.transform.localPosition = new Vector3(1.04f, 14, 0.64f);
        }
        if (score >= 700)
        {
            plane.GetComponent<scrollingTexture>().speed = 1.0f;
            spawnObj.transform.localPosition = new Vector3(1.04f, 15, 0.64f);
        }
        if (score >= 900)
        {
            plane.GetComponent<scrollingTexture>().speed = 1.1f;
            spawnObj.transform.localPosition = new Vector3(1.04f, 16, 0.64f);
        }
        if (score >= 1100)
        {
            plane.GetComponent<scrollingTexture>().speed = 1.2f;
            spawnObj.transform.localPosition = new Vector3(1.04f, 17, 0.64f);
        }
        if (score >= 1400)
        {
            plane.GetComponent<scrollingTexture>().speed = 1.3f;
            spawnObj.transform.localPosition = new Vector3(1.04f, 19, 0.64f);
        }

        // GetKey is true on every frame while the key is held, so the reload is requested again
        // each frame.
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel("Play");
        }

        if (for_time)
        {
            ti--;
            t.text = ti.ToString();
        }
    }


    void OnTriggerEnter(Collider c)
    {
        // The "destr" tag is handled here and again below. The label shows scFall before the
        // decrement, so with scFall at 5 it shows "5" and the field becomes 4.
        if (c.gameObject.tag == "destr")
        {
            bonFall.GetComponent<GUIText>().text = scFall.ToString();
            scFall--;
        }
        // The point values by tag are bonus 1, red 5, green 10, yellow 20, blue 25, orange 30 and
        // purple 30. Every branch follows the same pattern: light colour, player colour, score,
        // best score, label, effects, sound, destroy.
        if (c.gameObject.tag == "bonus")
        {
            lightING.GetComponent<Light>().color = Color.white;
            // Index 1 means the player's mesh needs at least two material slots.
            player.GetComponent<MeshRenderer>().materials[1].color = Color.red;
            lightING.GetComponent<Light>().enabled = true;
            score++;
            // This keeps the best score at or above the current score. With best 40 and score 38,
            // a red pickup makes the score 43, so the best becomes 43 and the label reads "43"
            // then "best:43".
            if (BestScore_Arc)
                if (score > BestScore_AR)
                    BestScore_AR = score;
            if (BestScore_Arc)
                sco.GetComponent<GUIText>().text = "" + score + "\nbest:" + BestScore_AR;
            // Both effects spawn at this object's position and rotation, not at the collected
            // object.
            Instantiate(neon, transform.position, transform.rotation);
            Instantiate(sparks, transform.position, transform.rotation);
            AudioSource.PlayClipAtPoint(bon_1, transform.position);
            // Unity carries out Destroy at the end of the frame, so the remaining tag checks in
            // this call still see the object.
            Destroy(c.gameObject);
        }

        if (c.gameObject.tag == "bonus_red")
        {
            lightING.GetComponent<Light>().color = Color.red;
            player.GetComponent<MeshRenderer>().materials[1].color = Color.green;
            lightING.GetComponent<Light>().enabled = true;
            score = score + 5;
            if (BestScore_Arc)
                if (score > BestScore_AR)
                    BestScore_AR = score;
            if (BestScore_Arc)
                sco.GetComponent<GUIText>().text = "" + score + "\nbest:" + BestScore_AR;
            Instantiate(neonRed, transform.position, transform.rotation);
            Instantiate(RedSparks, transform.position, transform.rotation);
            AudioSource.PlayClipAtPoint(bon_1, transform.position);
            Destroy(c.gameObject);
        }

        if (c.gameObject.tag == "bonus_green")
        {
            lightING.GetComponent<Light>().enabled = true;
            player.GetComponent<MeshRenderer>().materials[1].color = Color.magenta;
            lightING.GetComponent<Light>().color = Color.green;
            score = score + 10;
            if (BestScore_Arc)
                if (score > BestScore_AR)
                    BestScore_AR = score;
            if (BestScore_Arc)
                sco.GetComponent<GUIText>().text = "" + score + "\nbest:" + BestScore_AR;
            Instantiate(neonGreen, transform.position, transform.rotation);
            Instantiate(GreenSparks, transform.position, transform.rotation);
            AudioSource.PlayClipAtPoint(bon_1, transform.position);
            Destroy(c.gameObject);
        }

        if (c.gameObject.tag == "bonus_yellow")
        {
            lightING.GetComponent<Light>().enabled = true;
            player.GetComponent<MeshRenderer>().materials[1].color = Color.blue;
            lightING.GetComponent<Light>().color = Color.yellow;
            score = score + 20;
            if (BestScore_Arc)
                if (score > BestScore_AR)
                    BestScore_AR = score;
            if (BestScore_Arc)
                sco.GetComponent<GUIText>().text = "" + score + "\nbest:" + BestScore_AR;
            Instantiate(neonYellow, transform.position, transform.rotation);
            Instantiate(YellowSparks, transform.position, transform.rotation);
            AudioSource.PlayClipAtPoint(bon_1, transform.position);
            Destroy(c.gameObject);
        }

        if (c.gameObject.tag == "bonus_blue")
        {
            lightING.GetComponent<Light>().enabled = true;
            player.GetComponent<MeshRenderer>().materials[1].color = Color.yellow;
            lightING.GetComponent<Light>().color = Color.blue;
            score = score + 25;
            if (BestScore_Arc)
                if (score > BestScore_AR)
                    BestScore_AR = score;
            if (BestScore_Arc)
                sco.GetComponent<GUIText>().text = "" + score + "\nbest:" + BestScore_AR;
            Instantiate(neonblue, transform.position, transform.rotation);
            Instantiate(BlueSparks, transform.position, transform.rotation);
            AudioSource.PlayClipAtPoint(bon_1, transform.position);
            Destroy(c.gameObject);
        }

        if (c.gameObject.tag == "bonus_orange")
        {
            lightING.GetComponent<Light>().enabled = true;
            player.GetComponent<MeshRenderer>().materials[1].color = Color.green;
            lightING.GetComponent<Light>().color = Color.yellow;
            score = score + 30;
            if (BestScore_Arc)
                if (score > BestScore_AR)
                    BestScore_AR = score;
            if (BestScore_Arc)
                sco.GetComponent<GUIText>().text = "" + score + "\nbest:" + BestScore_AR;
            Instantiate(neonOrange, transform.position, transform.rotation);
            Instantiate(OrangeSparks, transform.position, transform.rotation);
            AudioSource.PlayClipAtPoint(bon_1, transform.position);
            Destroy(c.gameObject);
        }

        if (c.gameObject.tag == "bonus_purple")
        {
            lightING.GetComponent<Light>().enabled = true;
            player.GetComponent<MeshRenderer>().materials[1].color = Color.white;
            lightING.GetComponent<Light>().color = Color.magenta;
            score = score + 30;
            if (BestScore_Arc)
                if (score > BestScore_AR)
                    BestScore_AR = score;
            if (BestScore_Arc)
                sco.GetComponent<GUIText>().text = "" + score + "\nbest:" + BestScore_AR;
            Instantiate(neonPurple, transform.position, transform.rotation);
            Instantiate(PurpleSparks, transform.position, transform.rotation);
            AudioSource.PlayClipAtPoint(bon_1, transform.position);
            Destroy(c.gameObject);
        }

        // The second "destr" block turns the light off, removes a life and plays bon_2 in place of
        // bon_1.
        if (c.gameObject.tag == "destr")
        {
            lightING.GetComponent<Light>().enabled = false;
            hp--;
            heart.GetComponent<GUIText>().text = hp.ToString();
            AudioSource.PlayClipAtPoint(bon_2, transform.position);
            Destroy(c.gameObject);
            // The hit effects spawn at the player even though the object was just queued for
            // destruction.
            Instantiate(AntiNeon, transform.position, transform.rotation);
            Instantiate(ANSparks, transform.position, transform.rotation);
        }

        // Keeps the screen on. It is set again on every trigger.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // This check runs after every trigger of any tag, but it reloads only when arc_2 is set.
        if (hp <= 0)
            if (arc_2)
                Application.LoadLevel("Play");
    }
}

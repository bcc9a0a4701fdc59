/*
 * A click opens the water: it hides the help, disables its collider so it fires once, starts the
 * particles, tilts Control 50 degrees and loops the water sound. After two seconds the water
 * animator starts; after three, Done resets the tilt, stops the sound, destroys the particles and
 * activates NextItem.
 */
using UnityEngine;

public class OpenWater : MonoBehaviour
{
    public GameObject MyHelp;
    public GameObject WatereffParticle;
    public GameObject WaterInBontam;
    public AudioClip audioWater;
    public GameObject Control;
    public ActiveToPlay NextItem;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnMouseDown()
    {
        if (Time.timeScale == 0)
        {
            return;
        }

        MyHelp.SetActive(false);
        collider2D.enabled = false;
        WatereffParticle.SetActive(true);

        Control.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 50));

        if (PlayerPrefs.GetInt("IsSound") == 0 && audioWater != null)
        {
            audio.clip = audioWater;
            audio.volume = 1f;
            audio.loop = true;
            audio.Play();
        }

        WaterInBontam.SetActive(true);

        Invoke("ShowWaterEff", 2);
        Invoke("Done", 3);

    }

    void ShowWaterEff()
    {
        WaterInBontam.GetComponent<Animator>().enabled = true;
    }

    void Done()
    {
        Control.transform.localRotation = Quaternion.Euler(Vector3.zero);
        audio.Stop();
        Destroy(WatereffParticle.gameObject);
        NextItem.Active();
    }
}

/*
 * Turns an object into the current step when Active is called: it shows the Help object, can call
 * GetLocal on a GetLocalPosToUseDrap, enables the 2D collider and, if ActiveAnimator is set, the
 * Animator, then plays audio_active. Start can also play audioAwake once. Clips play only while
 * the IsSound pref is 0, which is also what PlayerPrefs returns for a missing key.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class ActiveToPlay : MonoBehaviour {
    public GameObject Help;
    public bool ActiveAnimator;
    public bool IsGetLocal;
    public int StateAction;
    public bool IsPlayAudioAwake;
    public AudioClip audioAwake;
    public AudioClip audio_active;

    Vector3 PosDefault;
    public void PlayAudioAwake() {
        if (PlayerPrefs.GetInt("IsSound") == 0 && audioAwake!=null)
        {
            audio.clip = audioAwake;
            audio.loop = false;
            audio.Play();
        }
    }


    void PlayAudioActiveItem()
    {
        if (Time.timeScale == 0)
        {
            return;
        }

        if (PlayerPrefs.GetInt("IsSound") == 0 && audio_active != null)
        {
            audio.clip = audio_active;
            audio.loop = false;
            audio.Play();
        }
    }

    void Awake()
    {
        PosDefault = transform.position;
    }


    void Fall()
    {
        if (Time.timeScale == 0)
        {
            return;
        }
       
    }

	// Use this for initialization
	void Start () {
        if (IsPlayAudioAwake)
        {
            PlayAudioAwake();
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Active()
    {
        // Active does nothing at all while Time.timeScale is 0, so nothing is revealed until time
        // runs again.
        if (Time.timeScale == 0)
        {
            return;
        }

        if (Help != null)
        {
            Help.SetActive(true);
        }

        if (IsGetLocal) {
            GetComponent<GetLocalPosToUseDrap>().GetLocal();
        }

        if (collider2D != null)
        {
            collider2D.enabled = true;
        }
        
        if (ActiveAnimator)
        {
            GetComponent<Animator>().enabled = true;
        }

        PlayAudioActiveItem();
    }
}

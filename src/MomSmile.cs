/*
 * Smile starts a looping clip and sets both animators to state 1; Default, invoked two seconds
 * later, stops the audio and sets them back to 0. Each Smile call schedules its own Default.
 */
using UnityEngine;

public class MomSmile : MonoBehaviour {
    public AudioClip MomSmileAudio;
    public Animator MouthAni;
    public Animator MyAni;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Smile()
    {
        if (PlayerPrefs.GetInt("IsSound") == 0 && MomSmileAudio != null)
        {
            audio.clip = MomSmileAudio;
            audio.volume = 1f;
            // Looping keeps the clip going until Default stops it.
            audio.loop = true;
            audio.Play();
        }

        if (MouthAni!=null) {
            MouthAni.SetInteger("state", 1);
        }

        if (MyAni != null)
        {
            MyAni.SetInteger("state", 1);
        }

		Invoke ("Default", 2);
    }

    void Default() {
        audio.Stop();

        if (MouthAni != null)
        {
            MouthAni.SetInteger("state", 0);
        }

        if (MyAni != null)
        {
            MyAni.SetInteger("state", 0);
        }
    }
}

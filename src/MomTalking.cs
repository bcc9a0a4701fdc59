/*
 * Start plays the talk clip and sets the mouth to state 2; after the clip's length, GameBegin
 * closes the mouth and activates FirstItem.
 */
using UnityEngine;

public class MomTalking : MonoBehaviour {
    public AudioClip audioTalk;
    public Animator MouthAni;
    public ActiveToPlay FirstItem;
	// Use this for initialization
	void Start () {
        //音声
        if (PlayerPrefs.GetInt("IsSound") == 0 && audioTalk != null)
        {
            if (!audio.isPlaying)
            {
                audio.clip = audioTalk;
                audio.volume = 1f;
                audio.loop = false;
                audio.Play();
            }
        }

        MouthAni.SetInteger("state", 2);
        // The delay uses audioTalk.length even when sound is off, so the first item waits the same
        // time either way.
        Invoke("GameBegin", audioTalk.length);
	}

    void GameBegin() {
        MouthAni.SetInteger("state", 0);

        if (FirstItem != null)
        {
            FirstItem.Active();
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}

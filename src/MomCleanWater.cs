/*
 * Cleans water by contact: while this object's trigger touches objects named WaterClean, each one
 * is faded and destroyed, with a cleaning sound. Once contact has happened and no WaterClean
 * object can be found, Update stops the drag, resets the item, plays the finish sound and effect,
 * makes mom smile and calls finish.Finish one second later.
 */
using UnityEngine;

public class MomCleanWater : MonoBehaviour
{
    public SoundEffect soundPlay;
    public EffDoneAction effManager;
    public Transform effTransform;
    public FinishScreen finish;
    public AudioClip audioClean;
    public MomSmile mom;
    bool Check = false;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Time.timeScale == 0)
        {
            return;
        }

        if (Check)
        {
            // GameObject.Find sees only active objects; clearing Check first makes this block run
            // once.
            if (GameObject.Find("WaterClean") == null)
            {
                Check = false;

                GetComponent<DrapItem>().StopMove();
                GetComponent<DrapItem>().SetPosDefault_NotMoveEff();
                soundPlay.PlayAudioFinishAction();
                effManager.CreatEff(effTransform.transform);
                mom.Smile();

				Invoke ("FinishScreenCurrent", 1);
            }
        }
    }

    void FinishScreenCurrent()
    {
        finish.Finish();
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.name == "WaterClean")
        {
            //音声
            if (PlayerPrefs.GetInt("IsSound") == 0 && audioClean != null)
            {
                if (!audio.isPlaying)
                {
                    audio.clip = audioClean;
                    audio.volume = 1f;
                    audio.loop = false;
                    audio.Play();
                }
            }
            Check = true;
            Color color = other.GetComponent<SpriteRenderer>().color;
            // Alpha drops 0.015 per physics step of contact; from 1.0 it reaches 0.295 after 47
            // steps, and the object is then destroyed.
            color = new Color(color.r, color.g, color.b, color.a - 0.015f);
            other.GetComponent<SpriteRenderer>().color = color;
            if (color.a <= 0.3f)
            {
                Destroy(other.gameObject);
            }
        }
    }
}

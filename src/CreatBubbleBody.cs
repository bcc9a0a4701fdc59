/*
 * Lets the dragged item foam the body. Touching a sprite named "SuatamBody" fades it, and below
 * half alpha it is replaced by the bubble its tag picks. When none remain, Update plays the finish
 * effect, returns the item and activates the shower; this object is not destroyed.
 */
using UnityEngine;

public class CreatBubbleBody : MonoBehaviour {
	//Mang cac bubble
	public GameObject[]BubblesInBody;
	public SoundEffect SoundPlay;
	public EffDoneAction effManager;
	public Transform effTransform;
	public ActiveToPlay ShowerActive;
	public AudioClip audioClean;
	private bool Check;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.timeScale == 0) {
			return;
		}
	// Check makes this run once, and only after at least one sprite was touched.
	if(Check && GameObject.Find("SuatamBody") == null){
			SoundPlay.PlayAudioFinishAction();
			effManager.CreatEff(effTransform);
			Check = false;
			this.GetComponent<DrapItem>().StopMove();
			this.GetComponent<DrapItem>().SetPosDefault_NotMoveEff();
				ShowerActive.Active();
		}
	}

	void OnTriggerStay2D(Collider2D other)
	{
		if(other.gameObject.name == "SuatamBody"){
		    if (PlayerPrefs.GetInt("IsSound") == 0 && audioClean != null && !audio.isPlaying)
		    {
		        audio.clip = audioClean;
		        audio.volume = 1.0f;
		        audio.loop = false;
		        audio.Play();

		    }
			Check = true;
			Color color = other.GetComponent<SpriteRenderer>().color;
			// Fades by 0.015 per physics step, so about 34 steps take full alpha down to 0.5.
			color = new Color(color.r,color.g,color.b,color.a - 0.015f);
			other.GetComponent<SpriteRenderer>().color = color;
			if(color.a <=  0.5f){
				if(other.gameObject.tag == "1"){
					BubblesInBody[0].SetActive(true);
				}else if(other.gameObject.tag == "2"){
					BubblesInBody[1].SetActive(true);
				}else if(other.gameObject.tag == "3"){
					BubblesInBody[2].SetActive(true);
				}
				Destroy(other.gameObject);
			}
		}
	}
}

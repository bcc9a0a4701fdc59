/*
 * Final rinse: the dragged item fades each "WaterClean" sprite it touches and removes it at alpha
 * 0.3. When none remain, Update returns the item and plays the finish effect and mom's smile. It
 * sets zoom state 2 after 1 s and shows the finish screen after 2 s. Pressing the item sets zoom
 * state 1; releasing it sets state 2.
 */
using UnityEngine;
using Holoville.HOTween;

public class CleanWater : MonoBehaviour {
	//Zoom bg
	public Animator ZoomBG;
	//Am thanh
	public SoundEffect soundPlay;
	public EffDoneAction effManager;
	public Transform effTransform;

	public FinishScreen finish;
	public AudioClip audioClean;
	public MomSmile mom;

	private bool Check;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.timeScale == 0) {
			return;
		}

	if(Check && GameObject.Find("WaterClean") == null){
			Check = false;
			this.GetComponent<DrapItem>().StopMove();
			this.GetComponent<DrapItem>().SetPosDefault_NotMoveEff();
			soundPlay.PlayAudioFinishAction();
			effManager.CreatEff(effTransform.transform);
			mom.Smile();
			Invoke("ZoomIn",1f);
			Invoke("FinishScreenCurrent",2f);
		}
	}

	//Hien finishScreen
	private void FinishScreenCurrent(){
		finish.Finish();
	}

	private void ZoomIn(){
		ZoomBG.SetInteger("state",2);
	}

	//Ham zoom khi nhan down nut
	void OnMouseDown()
	{
		// Presses are ignored while time is stopped.
		if (Time.timeScale == 0) {
			return;
		}
		ZoomBG.SetInteger("state",1);
	}
	void OnMouseUp()
	{
		ZoomIn();
	}


	void OnTriggerStay2D(Collider2D other)
	{
		if(other.gameObject.name == "WaterClean"){
			if (PlayerPrefs.GetInt("IsSound") == 0 && audioClean != null && !audio.isPlaying)
			{
				audio.clip = audioClean;
				audio.volume = 1.0f;
				audio.loop = false;
				audio.Play();

			}
			Check = true;
			Color color = other.GetComponent<SpriteRenderer>().color;
			// Fades by 0.015 per physics step, so about 47 steps take full alpha down to 0.3.
			color = new Color(color.r,color.g,color.b,color.a - 0.015f);
			other.GetComponent<SpriteRenderer>().color = color;
			if(color.a <=  0.3f){
				Destroy(other.gameObject);
			}
		}
	}

	
	
}

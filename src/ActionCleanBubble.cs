using UnityEngine;

public class ActionCleanBubble : MonoBehaviour {
	//Xet xem la Body va Head
	public bool IsCleanHead;
	//Mang cac bubble o dau
	public GameObject[]BubblesHead;
	public GameObject[]BubblesBody;
	//Truyen Baby 
	public BabyLevel1 Baby;
	//Am thanh play
	public SoundEffect SoundPlay;
	public EffDoneAction effManager;
	public Transform effTransformHead;
	public Transform effTransformBody;
	public AudioClip audiowater;

	// Use this for initialization
	void Start () {
	    // The looping water sound plays only while the "IsSound" pref is 0, and it keeps running
	    // until DoneActionClean stops it.
	    if (PlayerPrefs.GetInt("IsSound") == 0 && audiowater != null)
	    {
	        audio.clip = audiowater;
	            audio.volume = 1.0f;
	            audio.loop = true;
	            audio.Play();
	        
	    }
	}
	
	// Update is called once per frame
	void Update () {

	}
	//Ham phat trien khi cham vao item clean
	public void CleanBegin(){
		//Destroy symbol
		if(IsCleanHead){
			// Only the bubble set picked by IsCleanHead is flagged. Every entry must carry a
			// SoapDestroy component, or this throws.
			foreach(GameObject x in BubblesHead){
				x.GetComponent<SoapDestroy>().IsDestroy = true;
			}
		}else{
			
			foreach(GameObject x1 in BubblesBody){
				x1.GetComponent<SoapDestroy>().IsDestroy = true;
			}
		}
	}

	//Ham ket thuc action
	public void DoneActionClean(){
		
		audio.Stop();
		SoundPlay.PlayAudioFinishAction();
		// The head path goes on through DoneAction2 and the body path through DoneAction3. This
		// object is removed either way.
		if(IsCleanHead){
			
			Baby.DoneAction2();
			effManager.CreatEff(effTransformHead);
		}else{
			
			Baby.DoneAction3();
			effManager.CreatEff(effTransformBody);
		}
		Destroy(this.gameObject);
	}
}

/*
 * Plays a looping clip from Start. DoneAction ends the step: it removes the hair group, stops the
 * loop, plays the finish effect and shows the combo item, then bounces ZoomOJ to scale 1.4 over
 * 1.5 s. When that tween completes, FinishAction activates every ItemsActive entry and destroys
 * this object.
 */
using UnityEngine;
using Holoville.HOTween;

public class ComboHair : MonoBehaviour {
    public GameObject ComboHairOJ;
	public EffDoneAction effManager;
	public SoundEffect SoundPlay;
	public GameObject ZoomOJ;
	public GameObject[]ItemsActive;
	public AudioClip audioeff;
	public GameObject HairCleanGR;
	// Use this for initialization
	void Start () {
        if (PlayerPrefs.GetInt("IsSound") == 0 && audioeff != null)
        {
            audio.clip = audioeff;
            audio.volume = 1.0f;
            audio.loop = true;
            audio.Play();
        
        }
	}
	
	// Update is called once per frame
	void Update () {

	}

	private void DoneAction(){
		Destroy(HairCleanGR.gameObject);
		audio.Stop();
		SoundPlay.PlayAudioFinishAction();
		effManager.CreatEff(this.transform);
		ComboHairOJ.SetActive(true);
		ComboHairOJ.GetComponent<DrapItem>().SetPosDefault_NotMoveEff();
		TweenEffMom();
	} 
	
	private void TweenEffMom(){
		TweenParms parms = new TweenParms()
			.Prop("localScale",new Vector3(1.4f,1.4f,1f))
			.Ease(EaseType.EaseOutBounce);
		HOTween.To(ZoomOJ.transform,1.5f,parms).ApplyCallback(CallbackType.OnComplete,FinishAction);
	}


	private void FinishAction(){
		foreach(GameObject x in ItemsActive){
			// Each entry must carry an ActiveToPlay component.
			x.GetComponent<ActiveToPlay>().Active();
		}
		Destroy(this.gameObject);

	}
}

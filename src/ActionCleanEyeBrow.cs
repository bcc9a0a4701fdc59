using UnityEngine;
using Holoville.HOTween;

public class ActionCleanEyeBrow : MonoBehaviour {
	//AudioClip
	public AudioClip audioeff;
	public GameObject[]EyeBrows;
	public Animator CamZoom;
	public GameObject myItem;
	public SoundEffect soundPlay;
	public EffDoneAction effManager;
	public Transform effTransform;
	//Next Action
	public ActiveToPlay NextItem;
	public MomSmile mom;
	//Index
	private int index;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}
	//Tay cham vao thi xoa 1 eyebrow
	private void Clean(){
	    if (PlayerPrefs.GetInt("IsSound") == 0 && audioeff != null)
	    {
	        audio.clip = audioeff;
	        audio.volume = 1.0f;
	        audio.loop = false;
	        audio.Play();

	    }
		// Each call removes the next eyebrow in array order. A call past the last entry throws.
		Destroy(EyeBrows[index].gameObject);
		index++;
	}

	//Thuc hien gi day
	private void DoneAction(){
		soundPlay.PlayAudioFinishAction();
		effManager.CreatEff(effTransform);
		mom.Smile();
		myItem.SetActive(true);
		myItem.GetComponent<DrapItem>().SetPosDefault_NotMoveEff();
		CamZoom.SetInteger("state",2);
		// Next runs one second later, so the item reset, the effect and the camera change show
		// before the next item activates.
		Invoke("Next",1f);
	}

	private void Next(){
		NextItem.Active();
		Destroy(this.gameObject);
	}
}

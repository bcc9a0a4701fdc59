using UnityEngine;

public class ActionSuatam : MonoBehaviour {
	//Bubble Eff
	public GameObject BubbleEff;
	//Item current
	public GameObject MyItem;
	public ActiveToPlay NextItem;
	//Am thanh play
	public SoundEffect SoundPlay;
	public EffDoneAction effManager;
	public Transform effTransform;
	public MomSmile mom;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}
	//Ham hien thi bubble
	public void ShowBubble(){
		BubbleEff.SetActive(true);
	}
	//Ham ket thuc action
	public void Done(){
		mom.Smile();
		MyItem.SetActive(true);
		// NextItem may be left empty. The smile, sound and effect still run and this object is
		// still destroyed.
		if(NextItem != null){
			NextItem.Active();
		}
		//Am thanh play o day
		SoundPlay.PlayAudioFinishAction();
		effManager.CreatEff(effTransform.transform);
		Destroy(this.gameObject);
	}
}

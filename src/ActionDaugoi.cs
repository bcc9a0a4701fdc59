using UnityEngine;

public class ActionDaugoi : MonoBehaviour {
	//Mang cac bubble
	public GameObject[]Bubbles;
	public AudioClip audioeff;
	public GameObject myItem;
	//Sound
	public SoundEffect SoundPlay;
	public EffDoneAction effManager;
	public Transform effTransform;
	//Next Action
	public ActiveToPlay NextItem;
	//Index
	private int index;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}
	//Ham hien bubble
	public void ShowBubble(){
	    if (PlayerPrefs.GetInt("IsSound") == 0 && audioeff != null)
	    {
	        audio.clip = audioeff;
	        audio.volume = 1.0f;
	        audio.loop = false;
	        audio.Play();

	    }
		// Bubbles appear one per call in array order. A call past the last entry throws.
		Bubbles[index].SetActive(true);
		index++;
	}
	//Ham ket thuc action goi dau
	public void Done(){
		myItem.SetActive(true);
		// NextItem is optional. The item, sound and effect still finish when it is null.
		if(NextItem != null){
			NextItem.Active();
		}
		SoundPlay.PlayAudioFinishAction();
		effManager.CreatEff(effTransform.transform);
		Destroy(this.gameObject);
	}
}

using UnityEngine;

public class ActionDrawMask2 : MonoBehaviour {
	public GameObject[]Mask2;
	//Item current
	public GameObject myItem;
	public GameObject NextItem;
	public AudioClip audioeff;
	//index
	private int index;
	// Use this for initialization
	void Start () {
		
	}
	public void PlayAudio(){
	    if (PlayerPrefs.GetInt("IsSound") == 0 && audioeff != null)
	    {
	        audio.clip = audioeff;
	        audio.volume = 1.0f;
	        audio.loop = false;
	        audio.Play();
	    }
	}
	// Update is called once per frame
	void Update () {

	}
	//Ham hien thi tung mask2 1
	public void ShowMask(){
		// Masks appear one per call in array order. A call past the last entry throws.
		Mask2[index].SetActive(true);
		index++;
	}

	public void DoneAction(){
		if(myItem != null){
			myItem.SetActive(true);
		}
		if(NextItem != null){
			NextItem.SetActive(true);
		}
		// This object is hidden, not destroyed. Both myItem and NextItem may be left empty.
		this.gameObject.SetActive(false);
	}
}

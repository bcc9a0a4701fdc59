using UnityEngine;

public class FinishScreen : MonoBehaviour {
	//Popup ket thuc level
	public GameObject PopupFinish;

	public void Finish(){
		PopupFinish.SetActive(true);
	}
}

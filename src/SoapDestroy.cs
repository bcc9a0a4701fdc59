using UnityEngine;

public class SoapDestroy : MonoBehaviour {
	public bool IsDestroy;
	//Moi frame giam alpha
	public float speedFade = 0.02f;

	void Update () {
		if (!IsDestroy || Time.timeScale == 0) {
			return;
		}
		Color dak = GetComponent<SpriteRenderer>().color;
		dak = new Color(dak.r,dak.g,dak.b,dak.a - speedFade);
		GetComponent<SpriteRenderer>().color = dak;
		if(dak.a <= 0f){
			Destroy(this.gameObject);
		}
	}
}

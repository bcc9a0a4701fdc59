using UnityEngine;

public class SoapDestroy : MonoBehaviour {
	public bool IsDestroy;
	//Moi frame giam alpha
	public float speedFade = 0.02f;

	void Update () {
		if (!IsDestroy || Time.timeScale == 0) {
			return;
		}
		Color color = GetComponent<SpriteRenderer>().color;
		color = new Color(color.r,color.g,color.b,color.a - speedFade);
		GetComponent<SpriteRenderer>().color = color;
		if(color.a <= 0f){
			Destroy(this.gameObject);
		}
	}
}

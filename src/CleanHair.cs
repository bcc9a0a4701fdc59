using UnityEngine;

public class CleanHair : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerStay2D(Collider2D other)
	{
		if(other.gameObject.name == "HairClean"){
			Color color = other.GetComponent<SpriteRenderer>().color;
			// Alpha drops 0.01 per callback. From 1.0 the hair is destroyed at 0.3, after about 70
			// callbacks.
			color = new Color(color.r,color.g,color.b,color.a - 0.01f);
			other.GetComponent<SpriteRenderer>().color = color;
			if(color.a <=  0.3f){
				Destroy(other.gameObject);
			}
		}
	}
}

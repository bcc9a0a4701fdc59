using UnityEngine;

public class CheckDrapItem_Level1 : MonoBehaviour {
	//Position
	public Collider2D Target;
	public GameObject ActionForItem;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}
	//Check collider sinh ra
	
	void OnTriggerEnter2D(Collider2D other){
		// Only the assigned Target counts. On contact, dragging stops, the action object takes
		// over and this item hides.
		if(other.Equals(Target))
		{
			this.GetComponent<DrapItem>().StopMove();
			ActionForItem.SetActive(true);
			this.gameObject.SetActive(false);
		}
	} 
	
}

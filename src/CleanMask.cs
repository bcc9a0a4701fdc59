/*
 * Runs a two-stage mask step. In stage one, the Target sprite fades while touched; at zero alpha
 * the dragged parent is reset, the finish effect plays, the target is removed and the next item
 * activates. In stage two, objects named "mask2" fade. Once all are gone, Update shows the water
 * and the next item and destroys the parent.
 */
using UnityEngine;

public class CleanMask : MonoBehaviour {
	//Pos target
	public Collider2D Target;
	//Sound
	public SoundEffect soundPlay;
	public EffDoneAction effManager;
	public Transform effTransform;
	//Next item
	public ActiveToPlay NextItem;
	//Current Parent
	public GameObject Parent;
	//NextItem Draw
	public GameObject GrWater;
	public GameObject NextItem2;


	public MomSmile mom;
	//bool
	private bool DoneAction1;
	private bool check;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.timeScale == 0) {
			return;
		}
		// check is set only by touching a "mask2" object, so this waits until at least one has
		// been wiped.
		if(DoneAction1 && check){
			if(GameObject.Find("mask2") == null){
				check = false;
				Parent.GetComponent<DrapItem>().StopMove();
				soundPlay.PlayAudioFinishAction();
				effManager.CreatEff(effTransform.transform);
				NextItem2.SetActive(true);
				GrWater.SetActive(true);
				Destroy(Parent.gameObject);
			}
		}

	}

	void OnTriggerStay2D(Collider2D other){
		if(other.Equals(Target) && !DoneAction1){
			Color color = other.GetComponent<SpriteRenderer>().color;
			// Fades by 0.01 per physics step, so from full alpha 100 steps reach zero.
			color = new Color(color.r,color.g,color.b,color.a - 0.01f);
			other.GetComponent<SpriteRenderer>().color = color;
			if(color.a <=  0.0f){
				Parent.GetComponent<DrapItem>().StopMove();
				Parent.GetComponent<DrapItem>().SetPosDefault_NotMoveEff();
				soundPlay.PlayAudioFinishAction();
				effManager.CreatEff(effTransform.transform);
				Destroy(Target.gameObject);
				DoneAction1 = true;
				NextItem.Active();
				mom.Smile();
			}
		}else if(DoneAction1 && other.gameObject.name == "mask2"){
			check = true;
			Color color = other.GetComponent<SpriteRenderer>().color;
			// Fades by 0.013 per step, so about 54 steps take alpha from 1 to 0.3.
			color = new Color(color.r,color.g,color.b,color.a - 0.013f);
			other.GetComponent<SpriteRenderer>().color = color;
			if(color.a <=  0.3f){
				Destroy(other.gameObject);
			}
		}
	}
}

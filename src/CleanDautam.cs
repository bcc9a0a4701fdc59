/*
 * Lets the dragged item wash off the sprites named "Dautam". While the item touches one, it fades
 * it, and once the sprite is faded enough it swaps it for a bubble. Update waits until none
 * remain, then plays the finish effect and returns the item. After two delays it tweens the parent
 * away and turns on the shower.
 */
using UnityEngine;

public class CleanDautam : MonoBehaviour {
	//Mang cac bubble
	public GameObject[]Bubbles;
	public GameObject Parent;

	public GameObject Shower;
	public SoundEffect SoundPlay;
	public EffDoneAction effManager;
	public Transform effTransform;
	public AudioClip audioClean;
	private bool Check;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.timeScale == 0) {
			return;
		}
	
		// Check makes this fire once, and only after a "Dautam" sprite was touched;
		// GameObject.Find sees only active objects.
		if(Check && GameObject.Find("Dautam") == null){
			SoundPlay.PlayAudioFinishAction();
			effManager.CreatEff(effTransform);
			Check = false;
			this.GetComponent<DrapItem>().StopMove();
			this.GetComponent<DrapItem>().SetPosDefault_NotMoveEff();
			Invoke("ParentMoveOut",0.5f);
		}
	
	}
	private void ParentMoveOut(){
		Parent.GetComponent<TweenManager>().MoveBackPositionDefault(false);
		Invoke("NextItem",1f);
	}
	private void NextItem(){
		Shower.SetActive(true);
		Destroy(this.gameObject);
	}

	void OnTriggerStay2D(Collider2D other)
	{
		if(other.gameObject.name == "Dautam"){
		    if (PlayerPrefs.GetInt("IsSound") == 0 && audioClean != null && !audio.isPlaying)
		    {
		        audio.clip = audioClean;
		        audio.volume = 1.0f;
		        audio.loop = false;
		        audio.Play();

		    }
			Check = true;
			Color color = other.GetComponent<SpriteRenderer>().color;
			// Fades by 0.012 per physics step, so from full alpha about 42 steps reach 0.5. The
			// tag "1", "2" or "3" picks which bubble replaces the sprite.
			color = new Color(color.r,color.g,color.b,color.a - 0.012f);
			other.GetComponent<SpriteRenderer>().color = color;
			if(color.a <=  0.5f){
				if(other.gameObject.tag == "1"){
					Bubbles[0].SetActive(true);
				}else if(other.gameObject.tag == "2"){
					Bubbles[1].SetActive(true);
				}else if(other.gameObject.tag == "3"){
					Bubbles[2].SetActive(true);
				}
				Destroy(other.gameObject);
			}
		}
	}
}

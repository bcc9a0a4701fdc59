using UnityEngine;
using Holoville.HOTween;

public class ChangeDuoi : MonoBehaviour {

	//Mang cac duoi
	public GameObject[]duois;
	public SoundEffect soundPlay;
	public EffDoneAction eff;

	public MomSmile mom;
	//index
	private int index;
	// Use this for initialization
	void Start () {
		
		}
	
	// Update is called once per frame
	void Update () {

	}
	//Ham unactive tat ca cac duoi,sau do active duoi theo do
	private void ChangeModel(){
		// All tails are hidden first, so only one stays visible. The index advances on each call,
		// and after the last tail it goes back to the first.
		foreach(GameObject x in duois){
			x.SetActive(false);
		}
		duois[index].SetActive(true);
		index = (index + 1) % duois.Length;
		soundPlay.PlayAudioFinishAction();
		eff.CreatEff(this.transform);
		if(mom != null){
			// Range(0,3) yields 0, 1 or 2, so the mom smiles on about one call in three.
			int ran = Random.Range(0,3);
			if(ran == 1){
				mom.Smile();
			}

		}
	}
}

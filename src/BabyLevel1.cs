/*
 * Plays the baby's clapping celebration after a finished step, then moves the level on. Each
 * DoneAction method may start a looping clip, switches the Spine animation to "votay" and
 * schedules a follow-up, by method name, after three loops. The follow-up stops the clip, returns
 * to "stand", and then activates the second or third required item or shows the finish screen.
 */
using UnityEngine;

public class BabyLevel1 : MonoBehaviour {
	//Ani Baby
	public SkeletonAnimation BabyAni;
	//Mang cac item
	public ActiveToPlay[] ItemsNeed;
	//Bongtam
	public GameObject Bongtam;
	//Am thanh smile
	public AudioClip audioSmile;
	public AudioClip audioClapHand;
	//Screen finish
	public FinishScreen finish;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}
	public void DoneAction1(){
	    // Sound plays only when the IsSound preference is 0, which is also what GetInt returns
	    // when the key was never set.
	    if (PlayerPrefs.GetInt("IsSound") == 0 && audioSmile != null)
	    {
	        audio.clip = audioSmile;
	        audio.volume = 1.0f;
	        audio.loop = true;
	        audio.Play();

	    }
		BabyAni.AnimationName = "votay";
		BabyAni.loop = true;
		BabyAni.Reset();
		// The wait is three plays of the animation: a duration of 0.8 s gives 2.4 s.
		float time = BabyAni.skeletonDataAsset.GetSkeletonData(true).FindAnimation("votay").duration;
		Invoke("NextItem2",time * 3);
	}
	/// <summary>
	/// Reached only through Invoke by its name, so renaming it silently stops DoneAction1's
	/// follow-up.
	/// </summary>
	private void NextItem2(){
	    audio.Stop();
		BabyAni.AnimationName = "stand";
		BabyAni.loop = true;
		BabyAni.Reset();
		ItemsNeed[1].Active();
	}
	public void DoneAction2(){
	    if (PlayerPrefs.GetInt("IsSound") == 0 && audioSmile != null)
	    {
	        audio.clip = audioSmile;
	        audio.volume = 1.0f;
	        audio.loop = true;
	        audio.Play();

	    }
		BabyAni.AnimationName = "votay";
		BabyAni.loop = true;
		BabyAni.Reset();
		float time = BabyAni.skeletonDataAsset.GetSkeletonData(true).FindAnimation("votay").duration;
		Invoke("NextItem3",time * 3);
	}
	private void NextItem3(){
	    audio.Stop();
		BabyAni.AnimationName = "stand";
		BabyAni.loop = true;
		BabyAni.Reset();
		ItemsNeed[2].Active();
	}
	public void DoneAction3(){
	    if (PlayerPrefs.GetInt("IsSound") == 0 && audioClapHand != null)
	    {
	        audio.clip = audioClapHand;
	        audio.volume = 1.0f;
	        audio.loop = true;
	        audio.Play();

	    }
		BabyAni.AnimationName = "votay";
		BabyAni.loop = true;
		BabyAni.Reset();
		float time = BabyAni.skeletonDataAsset.GetSkeletonData(true).FindAnimation("votay").duration;
		Invoke("FinishScreen",time * 3);
	}
	private void FinishScreen(){
	    audio.Stop();
		finish.Finish();
	}
}

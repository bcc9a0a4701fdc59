using UnityEngine;
using Holoville.HOTween;

public class RandomEffButton : MonoBehaviour {
	public float timeMin = 2f;
	public float timeMax = 5f;
	private Vector3 ScaleDefault;
	private float timeNext;

	void Awake () {
		ScaleDefault = transform.localScale;
	}

	void OnEnable () {
		timeNext = Time.time + Random.Range(timeMin, timeMax);
	}

	void Update () {
		if (Time.time < timeNext) {
			return;
		}
		timeNext = Time.time + Random.Range(timeMin, timeMax);
		//Nhay len
		TweenParms parms = new TweenParms().Prop("localScale", ScaleDefault * 1.2f);
		HOTween.To(transform, 0.15f, parms).ApplyCallback(CallbackType.OnComplete, JumpBack);
	}

	private void JumpBack(){
		TweenParms parms = new TweenParms().Prop("localScale", ScaleDefault);
		HOTween.To(transform, 0.15f, parms);
	}
}

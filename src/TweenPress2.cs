/*
 * A press animation for a button. A click or a call to Press scales the object to 0.8 over
 * timeEff, then back to 1 over another timeEff. It then clears IsPress and, if enabled, sends
 * MessageCallback to OJCallback. IsPress blocks a new press until the whole cycle ends, so with
 * timeEff 0.1 the callback arrives 0.2 seconds after the press.
 */
using UnityEngine;
using Holoville.HOTween;

public class TweenPress2 : MonoBehaviour {
	public bool EnableCallback;
	public GameObject OJCallback;
	public string MessageCallback;

	public float timeEff;

	private bool IsPress;

	public bool DisableAnimator;

	void OnMouseUpAsButton()
	{
		Press();
	}

	void FinishTweenPress()
	{
		IsPress = false;
	}
	public void Press()
	{
		if (!IsPress)
		{
			// The Animator is stopped and scale and rotation are reset, so the tween starts from a
			// neutral pose and the Animator cannot overwrite the scale.
			if (DisableAnimator)
			{
				GetComponent<Animator>().enabled = false;
				transform.localScale = Vector3.one;
				transform.localRotation = Quaternion.Euler(Vector3.zero);
			}
			IsPress = true;

			TweenParms parms = new TweenParms();
			parms.Prop("localScale", new Vector3(0.8f, 0.8f, 1f));
			HOTween.To(transform, timeEff, parms);
			// Invoke follows Time.timeScale, so with timeScale 0 the release and the callback wait
			// until time runs again.
			Invoke("PressUp", timeEff);
		}
	}

	void PressUp()
	{
		TweenParms parms = new TweenParms();
		parms.Prop("localScale", Vector3.one);
		HOTween.To(transform, timeEff, parms);
		Invoke("CallBack", timeEff);
	}

	void CallBack()
	{
		FinishTweenPress();
		if (EnableCallback)
		{
			// DontRequireReceiver means a missing method on OJCallback raises no error.
			OJCallback.SendMessage(MessageCallback,SendMessageOptions.DontRequireReceiver);
		}
	}
}

using UnityEngine;
using Holoville.HOTween;

public class TweenManager : MonoBehaviour {
	public float timeMove = 1f;
	private Vector3 PosDefault;
	private bool IsActiveEnd;

	void Awake () {
		PosDefault = transform.position;
	}

	//Ve vi tri ban dau, xong thi active hoac khong
	public void MoveBackPositionDefault(bool IsActive){
		IsActiveEnd = IsActive;
		TweenParms parms = new TweenParms().Prop("position", PosDefault);
		HOTween.To(transform, timeMove, parms).ApplyCallback(CallbackType.OnComplete, DoneMove);
	}

	private void DoneMove(){
		gameObject.SetActive(IsActiveEnd);
	}
}

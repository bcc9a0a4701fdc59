using UnityEngine;
using Holoville.HOTween;

public class DrapItem : MonoBehaviour {
	//Vi tri ban dau
	public Vector3 PosDefault;
	public float timeMoveBack = 0.3f;
	//Dang keo
	private bool IsMove;

	void Awake () {
		PosDefault = transform.position;
	}

	void OnMouseDown(){
		if (Time.timeScale == 0) {
			return;
		}
		IsMove = true;
	}

	//Item di theo tay
	void OnMouseDrag(){
		if (!IsMove || Time.timeScale == 0) {
			return;
		}
		Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		transform.position = new Vector3(pos.x, pos.y, PosDefault.z);
	}

	//Tha tay thi ve vi tri ban dau
	void OnMouseUp(){
		if (!IsMove) {
			return;
		}
		IsMove = false;
		TweenParms parms = new TweenParms().Prop("position", PosDefault);
		HOTween.To(transform, timeMoveBack, parms);
	}

	public void StopMove(){
		IsMove = false;
	}

	public void SetPosDefault_NotMoveEff(){
		transform.position = PosDefault;
	}
}

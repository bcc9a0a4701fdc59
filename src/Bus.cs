/*
 * Drives a bus sprite between stops with HOTween: each leg is a one-second position tween whose
 * OnComplete callback checks that stop's level and either starts the next leg or stops there. At
 * the stop whose level equals LevelEndMove, the index and direction go to PlayerPrefs and
 * ButtonControl is asked to start that level. Start puts the bus back at the saved stop using
 * IndexBeginMove and IsMoveNext.
 */
using System;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;

[Serializable]
public class PosMark
{
	public Transform _myTransform;
	public Sprite _mySprite;
	public int _myLevel;
}
public class Bus : MonoBehaviour {
	public bool IsSavePos;
	public int IndexBeginMove;
	public int LevelEndMove;
	
	/// <summary>
	/// Stops for forward moves; _PosMarkToBack holds the stops for backward moves, and both are
	/// indexed by the same IndexBeginMove.
	/// </summary>
	public PosMark[] _PosMark;
	public PosMark[] _PosMarkToBack;
	SpriteRenderer myRender;
	public bool IsReset;
	public ButtonControl _ButtonControl;
	public int LevelCurrent;
	// Use this for initialization
	void Start () {
		myRender = GetComponent<SpriteRenderer>();
		if(IsReset){
			PlayerPrefs.SetInt("IsMoveNext",0);
			PlayerPrefs.SetInt("IndexBeginMove",0);
		}
		// The saved index is read after a reset, so a reset run starts from the first stop.
		IndexBeginMove = PlayerPrefs.GetInt("IndexBeginMove");
		// IsMoveNext 0, also the value for a missing key, picks the forward array; any other value
		// picks the backward one.
		if(PlayerPrefs.GetInt("IsMoveNext")==0){
			transform.position = _PosMark[IndexBeginMove]._myTransform.position;
			myRender.sprite = _PosMark[IndexBeginMove]._mySprite;
		}else{
			transform.position = _PosMarkToBack[IndexBeginMove]._myTransform.position;
			myRender.sprite = _PosMarkToBack[IndexBeginMove]._mySprite;
		}
		LevelCurrent = GetLevelBusStay();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public int GetLevelBusStay(){
		if(PlayerPrefs.GetInt("IsMoveNext")==0){
			return _PosMark[IndexBeginMove]._myLevel;	
		}
		return _PosMarkToBack[IndexBeginMove]._myLevel;
	}

	public void MoveNext(){
		myRender.sprite = _PosMark[IndexBeginMove]._mySprite;
		TweenParms parms = new TweenParms().Prop("position",_PosMark[IndexBeginMove]._myTransform.position);
		// Example: index 0, stop levels 1, 2, 3 and LevelEndMove 3: tween to level 1, index
		// becomes 1, tween to level 2, index 2, tween to level 3, which matches, so index 2 is
		// saved and PlayGame3 is sent.
		HOTween.To(transform, 1f, parms).ApplyCallback(CallbackType.OnComplete,CheckLevelCurrentMoveNext);
	}
	void CheckLevelCurrentMoveNext(){
		int levelcheck = _PosMark[IndexBeginMove]._myLevel;
		if(levelcheck == LevelEndMove){
			SavePosNext();
			PlayGame();
		}else{
			IndexBeginMove++;
			MoveNext();
		}
	}
	public void MoveBack(){
		myRender.sprite = _PosMarkToBack[IndexBeginMove]._mySprite;
		TweenParms parms = new TweenParms().Prop("position",_PosMarkToBack[IndexBeginMove]._myTransform.position);
		HOTween.To(transform, 1f, parms).ApplyCallback(CallbackType.OnComplete,CheckLevelCurrentMoveBack);
	}
	void CheckLevelCurrentMoveBack(){
		int levelcheck = _PosMarkToBack[IndexBeginMove]._myLevel;
		if(levelcheck == LevelEndMove){
			SavePosBack();
			PlayGame();
		}else{
			IndexBeginMove--;
			MoveBack();
		}
	}
	public void SavePosNext(){
		PlayerPrefs.SetInt("IndexBeginMove",IndexBeginMove);
		PlayerPrefs.SetInt("IsMoveNext",0);
	}
	public void SavePosBack(){
		PlayerPrefs.SetInt("IndexBeginMove",IndexBeginMove);
		PlayerPrefs.SetInt("IsMoveNext",1);
	}
	/// <summary>
	/// Only LevelEndMove 1 to 4 sends a message; other values start nothing, and
	/// DontRequireReceiver keeps a missing method from raising an error.
	/// </summary>
	public void PlayGame(){
		if(LevelEndMove == 1){
			_ButtonControl.SendMessage("PlayGame1",SendMessageOptions.DontRequireReceiver);
		}else if(LevelEndMove == 2){
			_ButtonControl.SendMessage("PlayGame2",SendMessageOptions.DontRequireReceiver);
		}else if(LevelEndMove == 3){
			_ButtonControl.SendMessage("PlayGame3",SendMessageOptions.DontRequireReceiver);
		}else if(LevelEndMove == 4){
			_ButtonControl.SendMessage("PlayGame4",SendMessageOptions.DontRequireReceiver);
		}
	}
}

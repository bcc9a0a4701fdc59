using UnityEngine;

public class ButtonMap : MonoBehaviour {
	public int level;
	public Bus bus;

	//Bus chay toi level nay roi vao game
	void OnMouseDown(){
		if (Time.timeScale == 0) {
			return;
		}
		bus.LevelEndMove = level;
		if (level > bus.LevelCurrent) {
			bus.MoveNext();
		} else if (level < bus.LevelCurrent) {
			bus.MoveBack();
		} else {
			bus.PlayGame();
		}
	}
}

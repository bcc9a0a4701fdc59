using UnityEngine;

public class ItemManager : MonoBehaviour {
	//Mang cac item
	public GameObject[] Items;
	private int index;

	//Hien item index, an cac item khac
	public void ChangeItem(int indexItem){
		index = indexItem;
		for(int i = 0; i < Items.Length; i++){
			Items[i].SetActive(i == index);
		}
	}

	public void AutoChange(){
		ChangeItem((index + 1) % Items.Length);
	}
}

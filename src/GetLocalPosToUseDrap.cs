using UnityEngine;

public class GetLocalPosToUseDrap : MonoBehaviour {
	//Lay vi tri hien tai lam vi tri ban dau cua DrapItem
	public void GetLocal(){
		GetComponent<DrapItem>().PosDefault = transform.position;
	}
}

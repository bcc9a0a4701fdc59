using UnityEngine;

public class EffDoneAction : MonoBehaviour {
	//Prefab hieu ung
	public GameObject Eff;

	//Tao hieu ung tai vi tri
	public void CreatEff(Transform pos){
		Instantiate(Eff, pos.position, Quaternion.identity);
	}
}

/*
 * Switches the ItemManager model, either automatically or to index, and sometimes makes mom smile.
 */
using UnityEngine;

public class ChangeModelWithIndex : MonoBehaviour {
	public ItemManager Model;
    public bool IsAutoChange;
	public int index;

    public MomSmile mom;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ChangeModel()
    {
        if (IsAutoChange)
        {
            Model.AutoChange();
        }
        else {
            Model.ChangeItem(index);
        }

        if (mom != null)
        {
            // Random.Range with ints excludes 3, so i is 0, 1 or 2 and mom smiles one time in
            // three.
            int i = Random.Range(0, 3);
            if (i == 1)
            {
                mom.Smile();
            }
        }
    }
       
}

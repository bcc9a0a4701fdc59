using UnityEngine;

public class PressButtonInDialogQuit : MonoBehaviour {

    public string mess;
    public GameObject OJReceive;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Sends mess to OJReceive. There is no error if nothing handles it.
    /// </summary>
    void OnMouseDown()
    {
		OJReceive.SendMessage(mess,SendMessageOptions.DontRequireReceiver);
    }
}

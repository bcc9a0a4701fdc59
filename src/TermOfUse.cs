/*
 * Button handlers for a terms popup: they open the privacy page for the selected npt, load the
 * "HomeLoading" scene, and hide or destroy the popup.
 */
using UnityEngine;

public class TermOfUse : MonoBehaviour {

	public enum NPT
	{
		OZON
	}
	public NPT npt;
	// Use this for initialization
	void Awake () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OpenLinkHome()
	{
		// NPT has one member; any other value would open nothing.
		switch(npt)
		{
		case NPT.OZON :
			{
				Application.OpenURL("http://www.obvotix.net/privacy/");
				break;
			}
		}
	}
	public void PressOK()
	{
		Application.LoadLevel("HomeLoading");
	}

	public void ClosePopup()
	{
		gameObject.SetActive(false);
	}

	public void DestroyPopup()
	{
		Destroy(gameObject);
	}
}

/*
 * Holding a press on this object zooms the background (state 1) and shows every non-null help
 * object; releasing sets state 2 and hides them again. Null entries in Helps are skipped.
 */
using UnityEngine;

public class DrapNanmun : MonoBehaviour {

	public GameObject[] Helps;
	public Animator ZoomBG;
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}
	
	void OnMouseDown()
	{
		// A press while time is stopped is ignored, but the release handler below still runs.
		if (Time.timeScale == 0)
		{
			return;
		}
		ZoomBG.SetInteger("state", 1);
		foreach(GameObject Help in Helps)
		{
			if (Help != null)
			{
				Help.SetActive(true);
			}
		}
	}
	
	void OnMouseUp()
	{
		ZoomBG.SetInteger("state", 2);
		foreach(GameObject Help in Helps)
		{
			if (Help != null)
			{
				Help.SetActive(false);
			}
		}
	}
}

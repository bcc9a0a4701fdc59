/*
 * ShowMyGr hides every group in gr_disactive before showing gr_active, so one group is open;
 * CloseAllGr hides only gr_active.
 */
using UnityEngine;

public class CheckShowGR : MonoBehaviour
{
	public GameObject gr_active;
	public GameObject[] gr_disactive;

	void OnMouseDown()
	{
        if (Time.timeScale == 0)
        {
            return;
        }
	
	}

	public void ShowMyGr()
	{
		foreach (GameObject child in gr_disactive)
		{
			child.SetActive(false);
		}
		gr_active.SetActive(true);
	}

	public void CloseAllGr()
	{
		gr_active.SetActive(false);
	}
}

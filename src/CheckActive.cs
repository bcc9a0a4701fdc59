/*
 * Unlocks a level button on Awake: level 1, or a level whose UnlockLevel pref is 1, gets full
 * opacity, its collider and optionally its animator and RandomEffButton; other levels keep their
 * scene settings.
 */
using UnityEngine;

public class CheckActive : MonoBehaviour
{
	public int level;
	public bool IsActiveEffJump;
	public bool IsActiveAnimator;

	// Use this for initialization
	void Awake()
	{
		if (PlayerPrefs.GetInt("UnlockLevel" + level) == 1 || level == 1)
		{
			if (IsActiveEffJump)
			{
				GetComponent<RandomEffButton>().enabled = true;
			}
			if (IsActiveAnimator)
			{
				GetComponent<Animator>().enabled = true;
			}
			GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1.0f);
			if(GetComponent<Collider2D>()!=null){
				GetComponent<Collider2D>().enabled = true;
			}

		}
	}
}

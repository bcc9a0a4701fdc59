/*
 * When the dragged item touches Target, this activates myAction, disables Target so it cannot
 * trigger again, stops the drag, puts the item back at its default position and hides the item.
 */
using UnityEngine;
using Holoville.HOTween;

public class DrapItemDrawMask2 : MonoBehaviour {

    public Collider2D Target;
  
    public GameObject myAction;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.Equals(Target))
        {
			myAction.SetActive(true);
            Target.enabled = false;
            GetComponent<DrapItem>().StopMove();
            GetComponent<DrapItem>().SetPosDefault_NotMoveEff();
            gameObject.SetActive(false);
        }
    }
}

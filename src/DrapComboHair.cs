/*
 * When the dragged item touches its Target collider, this stops the DrapItem drag, activates
 * MyAction, puts the item back at its default position without the move effect, and hides the
 * item. Unlike the similar handlers, it leaves Target enabled.
 */
using UnityEngine;
using Holoville.HOTween;
public class DrapComboHair : MonoBehaviour {

    public Collider2D Target;

    public GameObject MyAction;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Equals matches only the assigned Target collider; every other overlap is ignored.
        if (other.Equals(Target))
        {
            GetComponent<DrapItem>().StopMove();
			MyAction.SetActive(true);
            GetComponent<DrapItem>().SetPosDefault_NotMoveEff();
            gameObject.SetActive(false);
        }
    }
}

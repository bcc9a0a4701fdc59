/*
 * When the dragged item touches Target, this disables Target so it cannot trigger again, stops the
 * drag, activates MyAction, puts the item back at its default position and hides the item.
 */
using UnityEngine;
using Holoville.HOTween;

public class DrapSuatam : MonoBehaviour {

    public Collider2D Target;
    public GameObject MyAction;
    // Use this for initialization
    void Start()
    {
    }


    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.Equals(Target))
        {
            Target.enabled = false;
            GetComponent<DrapItem>().StopMove();

            MyAction.SetActive(true);
            GetComponent<DrapItem>().SetPosDefault_NotMoveEff();
            gameObject.SetActive(false);
        }
    }

}

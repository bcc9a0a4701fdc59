/*
 * When the dragged item reaches Target, this disables Target so it cannot trigger again, stops the
 * drag and puts the item back at its default position. It then activates MyAction and hides the
 * item.
 */
using UnityEngine;

public class DrapItemDaugoi : MonoBehaviour {

    public Collider2D Target;

    public GameObject MyAction;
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

            GetComponent<DrapItem>().SetPosDefault_NotMoveEff();
            
            MyAction.SetActive(true);

            gameObject.SetActive(false);
        }
    }
}

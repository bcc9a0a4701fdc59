/*
 * A drag tool that also drives a zoom Animator: pressing sets state 1 and releasing sets state 2.
 * Touching Target activates myAction, disables Target so it cannot fire again, stops the drag and
 * hides the tool.
 */
using UnityEngine;

public class DrapItemCleanEyebrow : MonoBehaviour {

    public Collider2D Target;
    public GameObject myAction;

    public Animator Zoom;

    void Start()
    {
    }   

    void OnMouseDown()
    {
        // A press while time is stopped is ignored, but OnMouseUp has no such check, so a release
        // still sets state 2.
        if (Time.timeScale == 0)
        {
            return;
        }
        Zoom.SetInteger("state", 1);
    }

    void OnMouseUp()
    {
        Zoom.SetInteger("state", 2);
    }
   
    // Update is called once per frame
	void Update () 
    {
	
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.Equals(Target))
        {
            myAction.SetActive(true);
            Target.enabled = false;
            GetComponent<DrapItem>().StopMove();
            gameObject.SetActive(false);
        }
    }

   
}

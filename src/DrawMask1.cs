/*
 * While this collider keeps overlapping Target, the eye animator is held at state 1 and the target
 * sprite fades in. When the sprite is fully opaque, this ends the drag on Parent, plays the finish
 * sound, spawns an effect at the target and activates the next shower. Leaving the target sets the
 * eye back to state 0.
 */
using UnityEngine;

public class DrawMask1 : MonoBehaviour {

    public Collider2D Target;

    public SoundEffect soundPlay;
    public EffDoneAction effManager;
    public ActiveToPlay NextShower;
    public GameObject Parent;

    public Animator eyeAni;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () 
    {

	}

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.Equals(Target))
        {
            eyeAni.SetInteger("state", 1);
            Color cl = other.GetComponent<SpriteRenderer>().color;
            // Each stay call adds 0.013 to alpha: starting from 0, 76 calls give 0.988 and 77
            // calls give 1.001, which ends the step.
            cl = new Color(cl.r, cl.g, cl.b, cl.a + 0.013f);
            other.GetComponent<SpriteRenderer>().color = cl;
            if (cl.a >= 1)
            {
                // Turning off this collider stops further stay calls, so the completion block
                // below does not repeat.
                GetComponent<Collider2D>().enabled = false;
                Parent.GetComponent<DrapItem>().StopMove();
                Parent.GetComponent<DrapItem>().SetPosDefault_NotMoveEff();
                soundPlay.PlayAudioFinishAction();
                effManager.CreatEff(Target.transform);
                NextShower.Active();
                eyeAni.SetInteger("state", 0);
            }
        }
    }

	void OnTriggerExit2D(Collider2D other)
	{
		if (other.Equals(Target))
		{
			eyeAni.SetInteger("state", 0);
		}
	}
}

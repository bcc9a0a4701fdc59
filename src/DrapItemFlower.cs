/*
 * On touching Target, the flower stops dragging, snaps above the target and tilts over one second.
 * Done then finishes the step: it clears the tilt, swaps MyComponent for the flower effect, plays
 * the finish sound, spawns an effect there, puts the item back at its default position and
 * activates the next item.
 */
using UnityEngine;
using Holoville.HOTween;
public class DrapItemFlower : MonoBehaviour {

    public Collider2D Target;

    public SoundEffect SoundPlay;
    public EffDoneAction effManager;

    public MomSmile mom;

    public ActiveToPlay NextItem;


    public GameObject MyComponent;
    public GameObject Flowereff;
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
			GetComponent<DrapItem>().StopMove();
            // Keeps the current x, places the item 0.5 units above the target's y, and sets z to
            // 0.
            transform.position = new Vector3(transform.position.x, Target.transform.position.y + 0.5f, 0);
			TweenParms tp1 = new TweenParms();
			// The true flag makes the rotation relative, so the tween adds -30 degrees around z to
			// the current rotation.
			tp1.Prop("rotation", new Vector3(0, 0, -30), true);
			HOTween.To(transform, 1f, tp1).ApplyCallback(CallbackType.OnComplete, Done);
        }
    }
    void Done()
    {
		// The tilt is undone before the item returns to its default position, so it goes back
		// upright.
		transform.localRotation = Quaternion.Euler(Vector3.zero);
        MyComponent.SetActive(false);
        Flowereff.SetActive(true);
        SoundPlay.PlayAudioFinishAction();
		effManager.CreatEff(Flowereff.transform);
		GetComponent<DrapItem>().SetPosDefault_NotMoveEff();
        NextItem.Active();
    }
}

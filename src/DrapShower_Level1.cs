/*
 * When the shower touches Target, this disables a collider on the target's object so it cannot
 * trigger again, activates ActionClean and stops the drag. It then destroys the shower object
 * rather than only hiding it.
 */
using UnityEngine;

public class DrapShower_Level1 : MonoBehaviour {

    public Collider2D Target;

    public GameObject ActionClean;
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
        if (other.Equals(Target))
        {
            other.GetComponent<Collider2D>().enabled = false;
            ActionClean.SetActive(true);
            GetComponent<DrapItem>().StopMove();
            Destroy(gameObject);
        }
    }
}

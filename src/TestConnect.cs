/*
 * Keeps Connected up to date by requesting a web page again and again. Update starts a check
 * whenever Tested is false, and the coroutine sets Connected from whether the request failed. 1.5
 * seconds after each result, ActiveTest clears Tested so that the next Update starts another
 * check. Connected stays false until the first request finishes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TestConnect : MonoBehaviour
{
    public bool Connected;
    private bool Tested;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (!Tested)
        {
            // Tested is set before the coroutine starts, so only one request runs at a time.
            Tested = true;
            StartCoroutine(checkInternetConnection());
        }

    }

    IEnumerator checkInternetConnection()
    {
        WWW www = new WWW("http://google.com");
        yield return www;
        if (www.error != null)
        {
            Connected = false;
            www.Dispose();
            www = null;
        }
        else
        {
            Connected = true;
            www.Dispose();
        }
        // Invoke follows Time.timeScale, so while the game is at timeScale 0 the next test does
        // not start.
        Invoke("ActiveTest", 1.5f);
    }

    void ActiveTest()
    {
        Tested = false;
    }
    public bool InternetConnect()
    {
        // Only unreachability changes Connected here; otherwise this returns true and leaves
        // Connected as it was.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Connected = false;
            return false;
        }
        return true;
    }
}

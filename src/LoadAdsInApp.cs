/*
 * Downloads images for zone AC promo entries and hands them to AppInAppGetter. ParseDataServer and
 * ParseDataServerEnd each take one id and one image URL and pack them as "id###url|". They split
 * that string on '|', report the length and start downloading the first entry. When a download
 * finishes, the sprite, or an empty id and null on error, goes into the normal or the End list.
 * RequestFromServer only stores the text fetched from LinkServer in JsonData.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class LoadAdsInApp : MonoBehaviour
{
    public string LinkServer;

    private string JsonData;
    private float TimeRequest;
    private float timeRun;

    private bool Requested;

    private string GooglePlayID;
    private string ImageLink;
    private bool IsRequest;
    private bool CountTime;

    private string linkID;
    private string linkImg;
    private string[] ListDatagame;

    private string[] ListDatagameEnd;
    private string linkIDEnd;
    private string linkImgEnd;
    private int indexGame;
    void Awake()
    {
        // The object survives scene loads, so running downloads and indexGame carry over between
        // scenes.
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void RequestFromServer()
    {
        WWW reponse = new WWW(LinkServer);
        StartCoroutine(WaitForRequestData(reponse));
    }

    IEnumerator WaitForRequestData(WWW www)
    {
        // Yielding the WWW resumes the coroutine once the request has finished, whether it
        // succeeded or failed.
        yield return www;
        // check for errors
        if (www.error == null)
        {
            JsonData = www.text;
        }
    }

    IEnumerator WaitForGetImage(WWW www)
    {
        yield return www;
        // check for errors
        if (www.error == null)
        {
            var tex = www.texture;
            var mySprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            // linkID is read when the download ends, so it holds the id set by the latest
            // ParseDataGame call at that moment.
            AppInAppGetter.PushGame_ZoneAC(linkID, mySprite);
        }
        else
        {
            AppInAppGetter.PushGame_ZoneAC(string.Empty, null);
        }
    }

    public void ParseDataServerEnd(string gifID1, string gifimg1)
    {
        // Example: ("a", "u") gives "a###u|", and Split('|') returns ["a###u", ""], so the
        // reported length is 2.
        string data = gifID1 + "###" + gifimg1 + "|";

        ListDatagameEnd = data.Split('|');
        AppInAppGetter.SetLengthGameZoneACEnd(ListDatagameEnd.Length);

        ParseDataGameEnd();
    }
    public void ParseDataGameEnd()
    {
        // Splitting "a###u" on "###" gives ["a", "u"]; an id or URL that itself contains "###" or
        // '|' shifts the parts.
        string[] myGameEnd = ListDatagameEnd[0].Split(new string[]{"###"},System.StringSplitOptions.None);
        
        linkIDEnd = myGameEnd[0];
        linkImgEnd = myGameEnd[1];

        WWW requestImg = new WWW(myGameEnd[1]);
        StartCoroutine(WaitForGetImageEnd(requestImg));
    }
    IEnumerator WaitForGetImageEnd(WWW www)
    {
        yield return www;
        // check for errors
        if (www.error == null)
        {
            var tex = www.texture;
            var mySprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            AppInAppGetter.PushGame_ZoneACEnd(linkIDEnd, mySprite);
        }
        else
        {
            AppInAppGetter.PushGame_ZoneACEnd(string.Empty, null);
        }
    }
    public void ParseDataServer(string gifID1, string gifimg1)
    {
        // The zone AC image delay is set to 2 before any entry is pushed.
        AppInAppGetter.TimeDelayImage_ZoneAC = 2f;
         string data = gifID1 + "###" + gifimg1 + "|";
         ListDatagame = data.Split('|');
         AppInAppGetter.SetLengthGameZoneAC(ListDatagame.Length);
         ParseDataGame();
    }
    public void ParseDataGame()
    {
        string[] myGame = ListDatagame[indexGame].Split(new string[]{"###"},System.StringSplitOptions.None);
        linkID = myGame[0];
        linkImg = myGame[1];
        // indexGame starts at 0 and goes up by one on each call; nothing here resets it.
        indexGame += 1;
        WWW requestImg = new WWW(myGame[1]);
        StartCoroutine(WaitForGetImage(requestImg));
    }
   
}

/*
 * Fetches LinkServer on Start and, when the response is short enough, reads it as XML. The first
 * child of the second top-level node holds comma-separated ids, and the second child holds one
 * image URL. That image is downloaded once and cut into four quadrants. Then setImage and
 * ParseDataGame("NONE") pass the ids to AppInAppGetter one after another in the same frame, each
 * paired with the quadrant at its index.
 */
using System.Collections;
using System.IO;
using System.Xml;
using UnityEngine;

public class LoadAdsInApp_ZoneB : MonoBehaviour
{
    public string LinkServer;

    private string JsonData;
    private float TimeRequest;
    private float timeRun;

    private bool Requested;
    private Sprite mySprite;

    private Sprite[] mSprites;
    private string GooglePlayID;
    private string ImageLink;
    private bool IsRequest;
    private bool CountTime;

    private string linkID;
    private string linkImg;
    private string[] ListDatagame;
    private int indexGame;
    void Awake()
    {
        // The object survives scene loads, so the pushed entries and indexGame carry over between
        // scenes.
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void Start()
    {
        RequestFromServer();
    }

    public void RequestFromServer()
    {
        WWW reponse = new WWW(LinkServer);
        StartCoroutine(WaitForRequestData(reponse));
    }

    IEnumerator WaitForRequestData(WWW www)
    {
        yield return www;

        if (www.error == null)
        {
            JsonData = www.text;
            // A response of 1000 characters or more is dropped, and nothing is pushed.
            if (JsonData.Length < 1000)
            {
                ParseDataServer(JsonData);
			}
        }
    }

    IEnumerator WaitForGetImage(WWW www)
    {
        yield return www;
        Debug.Log(www);
        // On an error the four slots stay empty, and each id is pushed with no sprite.
        mSprites = new Sprite[4];
        // check for errors
        if (www.error == null)
        {
            var tex = www.texture;

            // Texture rects start at the bottom-left, so y 0 is the bottom half: slot 2 is
            // bottom-left, slot 3 bottom-right, slot 0 top-left and slot 1 top-right. A 512x512
            // image gives four 256x256 pieces, for example slot 1 at (256, 256); odd sizes lose a
            // pixel to integer division.
            mSprites[2] = Sprite.Create(tex, new Rect(0, 0, tex.width / 2, tex.height / 2), new Vector2(0.5f, 0.5f));
            mSprites[3] = Sprite.Create(tex, new Rect(tex.width / 2, 0, tex.width / 2, tex.height / 2), new Vector2(0.5f, 0.5f));
            mSprites[0] = Sprite.Create(tex, new Rect(0, tex.height / 2, tex.width / 2, tex.height / 2), new Vector2(0.5f, 0.5f));
            mSprites[1] = Sprite.Create(tex, new Rect(tex.width / 2, tex.height / 2, tex.width / 2, tex.height / 2), new Vector2(0.5f, 0.5f));
        }
        setImage();
    }

    void setImage()
    {
        // ids are matched to quadrants by position, so the first id gets the top-left piece.
        AppInAppGetter.PushGame_ZoneB(linkID, mSprites[indexGame]);
        indexGame += 1;
        // setImage and ParseDataGame("NONE") call each other until every id has been pushed, all
        // inside one coroutine step.
        if (indexGame < ListDatagame.Length)
        {
            ParseDataGame("NONE");
        }
    }

    void ParseDataServer(string data)
    {
        var xml = new XmlDocument();
        xml.XmlResolver = null;
        xml.LoadXml(data);
        // ChildNodes[1] is the document's second top-level node, so the data must have one node
        // before the element that holds the entries.
        string mylink = xml.ChildNodes[1].ChildNodes[0].InnerText;
        // For example, "a,b,c" gives three ids, and 3 is reported as the zone B length.
        ListDatagame = mylink.Split(',');
        AppInAppGetter.SetLengthGameZoneB(ListDatagame.Length);
        ParseDataGame(xml.ChildNodes[1].ChildNodes[1].InnerText);
    }
    public void ParseDataGame(string imageLink)
    {
        linkID = ListDatagame[indexGame];

        // "NONE" means the quadrants are already downloaded; only the first call passes a real
        // URL.
        if (imageLink == "NONE")
        {
            setImage();
        }
        else
        {
            WWW requestImg = new WWW(imageLink);
            StartCoroutine(WaitForGetImage(requestImg));
        }
    }

}

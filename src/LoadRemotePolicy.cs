using System.Collections;
using System.Xml;
using UnityEngine;

/// <summary>
/// Reads the remote settings: the privacy button, the policy popup, and the zone AC and AC End
/// entries that it hands to the LoadAdsInApp on this object.
/// </summary>
public class LoadRemotePolicy : MonoBehaviour
{
    public enum ParentsControl { On, Off }

    public string LinkServer;
    public ParentsControl BtPrivacyShow;
    public ParentsControl PolicyShow;

    void Start()
    {
        WWW reponse = new WWW(LinkServer);
        StartCoroutine(WaitForRequestData(reponse));
    }

    IEnumerator WaitForRequestData(WWW www)
    {
        yield return www;
        if (www.error == null)
        {
            ParseDataServer(www.text);
        }
    }

    void ParseDataServer(string data)
    {
        var xml = new XmlDocument();
        xml.XmlResolver = null;
        xml.LoadXml(data);
        // The children of the second top-level node, in order: privacy, policy, zone AC ids and
        // sheet, zone AC End ids and image.
        XmlNodeList nodes = xml.ChildNodes[1].ChildNodes;
        BtPrivacyShow = (ParentsControl)System.Enum.Parse(typeof(ParentsControl), nodes[0].InnerText);
        PolicyShow = (ParentsControl)System.Enum.Parse(typeof(ParentsControl), nodes[1].InnerText);
        LoadAdsInApp ads = GetComponent<LoadAdsInApp>();
        ads.ParseDataServer(nodes[2].InnerText, nodes[3].InnerText);
        ads.ParseDataServerEnd(nodes[4].InnerText, nodes[5].InnerText);
    }
}

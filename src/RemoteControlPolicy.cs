/*
 * Shows or hides the privacy button and policy popup from the remote settings on the LoadAdsApp
 * object. Awake applies BtPrivacyShow and PolicyShow once; Update then rechecks the connection
 * every frame, hiding the button while offline and following BtPrivacyShow while connected.
 */
using UnityEngine;

public class RemoteControlPolicy : MonoBehaviour
{

    LoadRemotePolicy RemoteCtrl;
    TestConnect TestConnect;
    public GameObject BtPrivacy;
    public GameObject PopUpPolicy_destroy;
    public GameObject PopUpPolicy2_dontDestroy;
    // Use this for initialization
    void Awake()
    {
        if (GameObject.Find("LoadAdsApp") != null)
        {
            RemoteCtrl = GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>();
            TestConnect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
        }

        // Without LoadAdsApp, RemoteCtrl and TestConnect stay null: the button and popup take the
        // settings' defaults (On), and Update treats the game as offline.
        if (RemoteCtrl != null && RemoteCtrl.BtPrivacyShow == LoadRemotePolicy.ParentsControl.Off)
        {
            BtPrivacy.SetActive(false);
        }
        else
        {
            BtPrivacy.SetActive(true);
        }

        if (RemoteCtrl != null && RemoteCtrl.PolicyShow == LoadRemotePolicy.ParentsControl.Off)
        {
			// The destroyable popup is optional, hence the null checks; PolicyShow Off hides it.
			if (PopUpPolicy_destroy != null)
			{
				PopUpPolicy_destroy.SetActive(false);
			}
        }
        else
        {
            if (PopUpPolicy_destroy != null)
            {
                PopUpPolicy_destroy.SetActive(true);
            }
        }
    }

    // Use this for initialization
    void Start()
    {

    }
    void ShowPopup()
    {
        PopUpPolicy2_dontDestroy.SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {
        // The button is hidden if TestConnect is missing or if either InternetConnect() or
        // Connected reports false.
        if ((TestConnect == null || !TestConnect.InternetConnect() || !TestConnect.Connected) && BtPrivacy.activeInHierarchy)
        {
            BtPrivacy.SetActive(false);
        }

        // Example: when the connection is lost, the first check hides the button; back online with
        // BtPrivacyShow On, this check shows it again on the next frame.
        if (TestConnect != null && TestConnect.Connected && RemoteCtrl != null)
        {
            if (RemoteCtrl.BtPrivacyShow == LoadRemotePolicy.ParentsControl.On && !BtPrivacy.activeInHierarchy)
            {
                BtPrivacy.SetActive(true);
            }
            if (RemoteCtrl.BtPrivacyShow == LoadRemotePolicy.ParentsControl.Off && BtPrivacy.activeInHierarchy)
            {
                BtPrivacy.SetActive(false);
            }
        }


    }
}

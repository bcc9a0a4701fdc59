/*
 * Takes a picture of the scene and saves it: CaptureScreen hides the button groups, renders the
 * camera into renderTexture, copies the pixels into a Texture2D and shows it as a sprite in the
 * Khunghinh frame. save then brings back the buttons and finish popup, plays effects and writes
 * the stored texture as a PNG, so it depends on an earlier CaptureScreen.
 */
using UnityEngine;
using System.IO;

public class Capture : MonoBehaviour {
	private int resWidth;
	private int resHeight;
	public Camera camera;
	public SpriteRenderer imgKhunghinh;
	public RenderTexture renderTexture;
	public GameObject Khunghinh;
	public GameObject eff;
	public Animator ani;

    public GameObject popupFinish;
    public GameObject GrBT1;
    public GameObject GrBT2;

	private Texture2D screenShot;

	void Start()
	{
		resWidth = Screen.width;
		resHeight = Screen.height;
	}
	// Update is called once per frame
	void Update () {
	
	}

	void CaptureScreen()
	{
        if (GrBT1 != null)
        {
            GrBT1.SetActive(false);
        }

        if (GrBT2 != null)
        {
            GrBT2.SetActive(false);
        }

        if (GameObject.Find("BGScreen") != null)
        {
            GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioCap();
        }

		// A culling mask of -1 has every bit set, so all layers are drawn into the picture.
		camera.cullingMask = -1;
		camera.targetTexture = renderTexture;
		// The previous capture's picture and sprite are released before a new one is made.
		if (screenShot != null) {
			Destroy(imgKhunghinh.sprite);
			Destroy(screenShot);
		}
		screenShot = new Texture2D(renderTexture.width,renderTexture.height, TextureFormat.RGB24, false);
		camera.Render();
		// ReadPixels copies from whichever render texture is active, so it is made active after
		// rendering, and both it and the camera target are cleared afterwards so the camera draws
		// to the screen again.
		RenderTexture.active = renderTexture;
		screenShot.ReadPixels(new Rect(0,0,renderTexture.width,renderTexture.height),0,0);
		screenShot.Apply();
		imgKhunghinh.sprite = Sprite.Create(screenShot,new Rect(0,0,screenShot.width,screenShot.height),new Vector2(0.5f,0.5f));
		camera.targetTexture = null;
		RenderTexture.active = null;
		Khunghinh.SetActive(true);
		Khunghinh.GetComponent<Animator>().SetInteger("state",0);
	}

	public void save(){
        if (GameObject.Find("BGScreen") != null)
        {
            GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioCapSucess();
        }

		if(eff!=null){
			Instantiate(eff);
		}

		if(ani!=null){
			ani.enabled =  true;
		}

        if (popupFinish != null)
        {
            popupFinish.SetActive(true);
        }

        if (GrBT1 != null)
        {
            GrBT1.SetActive(true);
        }

        if (GrBT2 != null)
        {
            GrBT2.SetActive(true);
        }

		Khunghinh.SetActive(false);
		byte[] bytes= screenShot.EncodeToPNG();
		string path= "/mnt/sdcard/Mermaid Bathing:_"+System.DateTime.Now.ToString("hhmmssMMddyyyy")+".png";
		System.IO.File.WriteAllBytes(path,bytes);
	}
}

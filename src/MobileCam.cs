/*
 * Shows a live device camera feed on a RawImage and saves still frames as PNG files. Start opens
 * the first camera whose facing matches frontFacing. Update then keeps the image's aspect ratio,
 * vertical flip and rotation in step with the feed, and an on-screen button takes snapshots.
 * camAvailable gates Update and TakeSnapshot, so neither does anything when no camera matched.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;

public class MobileCam : MonoBehaviour {

    private bool camAvailable;
    private WebCamTexture cameraTexture;
    private Texture defaultBackground;


    public RawImage background;
    public AspectRatioFitter fit;
    public bool frontFacing;

    private int _CaptureCounter = 0;
    private string _SavePath => Application.persistentDataPath + "/";

    // Use this for initialization
    void Start () {

        defaultBackground = background.texture;
        WebCamDevice[] devices = WebCamTexture.devices;

        if (devices.Length == 0)
        {
            return;
        }

        for (int i =0; i< devices.Length; i++)
        {
            WebCamDevice device = devices[i];
            if(device.isFrontFacing == frontFacing)
            {
                // The screen size is only a requested resolution, so Update reads the texture's
                // actual width and height each frame.
                cameraTexture = new WebCamTexture(device.name, Screen.width, Screen.height);
                break;
            }
        }
        if(cameraTexture == null)
        {
            return;
        }

        cameraTexture.Play();
        background.texture = cameraTexture;
        camAvailable = true;
        
    }
	
	// Update is called once per frame
	void Update () {
        if (!camAvailable)
        {
            return;
        }

        // A 1280 by 720 feed gives a ratio of about 1.78.
        float ratio = (float)cameraTexture.width / cameraTexture.height;
        fit.aspectRatio = ratio;

        float scaleY = cameraTexture.videoVerticallyMirrored ? -1f : 1f;
        background.rectTransform.localScale = new Vector3(1f,scaleY,1f);

        // Negating the angle undoes the camera's rotation, so a 90 degree feed turns the image by
        // -90.
        int orient = -cameraTexture.videoRotationAngle;
        background.rectTransform.localEulerAngles = new Vector3(0,0,orient);
	}
    void OnGUI()
    {
        if (GUI.Button(new Rect(10, 70, 50, 30), "Click"))
            TakeSnapshot();
    }
    void TakeSnapshot()
    {
        if (!camAvailable)
        {
            return;
        }
        Texture2D snap = new Texture2D(cameraTexture.width, cameraTexture.height);
        snap.SetPixels(cameraTexture.GetPixels());
        snap.Apply();

        // Files go to persistentDataPath and are named by the counter: 0.png, 1.png and so on.
        System.IO.File.WriteAllBytes(_SavePath + _CaptureCounter.ToString() + ".png", snap.EncodeToPNG());
        ++_CaptureCounter;
        Destroy(snap);
    }
}

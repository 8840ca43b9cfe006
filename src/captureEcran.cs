/*
 * Captures the camera's view in several ways and writes files under a Media folder above the data
 * folder, one level higher on macOS; Start creates that folder. Ctrl+K starts a coroutine that
 * hides UI panels, shows a watermark and saves a full screenshot. capturerImage hides the UI group
 * and sets a flag that LateUpdate consumes to grab a centred square into screenShot2. Other
 * methods save a full-screen PNG, fill screenShot2 at full size, or save numbered 128-pixel
 * thumbnails.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;

public class captureEcran : MonoBehaviour {

    public int indice = 0;

    public int resWidth = 4096;
    public int resHeight = 2232;
    public Texture2D screenShot2;
    public CanvasGroup parenUI;
	public bool captation=false;
    public bool captation2 = false;
    public string filename = "";
    public Camera cam;
    public GameObject filigramme;
    public GameObject texturepanel;
    public MenuBarController menupanel;
    public GameObject toolTip;

    // Use this for initialization
    void Start() {
		cam = GetComponent<Camera>();
        string str;
        ConfigManager.infoGlobal.TryGetValue("captureX", out str);
        bool test = int.TryParse(str, out resWidth);
        if (!test) resWidth = 1024;
        ConfigManager.infoGlobal.TryGetValue("captureY", out str);
        test = int.TryParse(str, out resHeight);
        if (!test) resHeight = 768;

        resWidth = Screen.width;
        resHeight = Screen.height;
        string ajoutChemin = "";
        if (Application.platform == RuntimePlatform.OSXPlayer)
        {
            ajoutChemin = "/..";
        }
        string path = Application.dataPath + ajoutChemin + "/../Media";
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
        // filename holds the Media folder, not a file; the screenshot methods append the file
        // name.
        filename = path;
    }

    void LateUpdate()
    {
        if (Input.GetKeyDown("k"))
        {
            if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl))
            {
                capturer();
            }
        }
	
		// capturerImage sets this flag after hiding the UI group with alpha 0, so the UI is absent
		// from the render. The flag is cleared first so the grab happens once.
		if (captation)
		{
			captation=false;

            resWidth = Screen.width;
            resHeight = Screen.height;

            int min = Mathf.Min(resWidth, resHeight);
            RenderTexture rt = new RenderTexture(resWidth, resHeight, 24);
            cam.targetTexture = rt;
            screenShot2 = new Texture2D(min, min, TextureFormat.RGB24, false);
            cam.Render();
            // ReadPixels copies from the active render target, so rt must be made active before it
            // runs.
            RenderTexture.active = rt;
            // Crops the centred square. At 1920x1080, min is 1080, so the rectangle starts at x
            // 420, y 0 and is 1080 wide and 1080 high.
            screenShot2.ReadPixels(new Rect((int)((resWidth - min) * 0.5f), (int)((resHeight - min) * 0.5f), min, min), 0, 0);
            screenShot2.Apply();
            cam.targetTexture = null;
            RenderTexture.active = null;
            Destroy(rt);
            parenUI.alpha = 1;
        }
    }

    public void capturer()
    {
        // Starts the coroutine by name, so this string must match CaptureScreenshotCo exactly.
        StartCoroutine("CaptureScreenshotCo");
    }


    public IEnumerator Capturer2()
    {
        resWidth = Screen.width;
        resHeight = Screen.height;

        RenderTexture rt = new RenderTexture(resWidth, resHeight, 24);
        cam.targetTexture = rt;
        Texture2D screenShot = new Texture2D(resWidth, resHeight, TextureFormat.RGB24, false);
        cam.Render();
        RenderTexture.active = rt;
        yield return new WaitForEndOfFrame();
        screenShot.ReadPixels(new Rect(0, 0, resWidth, resHeight), 0, 0);
        cam.targetTexture = null;
        RenderTexture.active = null;
        Destroy(rt);
        byte[] bytes = screenShot.EncodeToPNG();
        Destroy(screenShot);

        string ajoutChemin = "";
        if (Application.platform == RuntimePlatform.OSXPlayer)
        {
            ajoutChemin = "/..";
        }
        string path = Application.dataPath + ajoutChemin + "/../Media";
        if (!Directory.Exists(path))
        {
            System.IO.Directory.CreateDirectory(path);
        }
        // The name carries the time to the second, so two captures in the same second write to the
        // same file and the later one replaces the earlier.
        string filename = Application.dataPath + ajoutChemin + "/../Media" + "/screen" + System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".png";
        System.IO.File.WriteAllBytes(filename, bytes);
        Debug.Log(string.Format("Took screenshot to: {0}", filename));

    }

    public void capturerImage()
    {
        parenUI.alpha = 0;
        captation = true;
    }

    public IEnumerator capturer3()
    {
        resWidth = Screen.width;
        resHeight = Screen.height;

        RenderTexture rt = new RenderTexture(resWidth, resHeight, 24);
        cam.targetTexture = rt;
        screenShot2 = new Texture2D(resWidth, resHeight, TextureFormat.RGB24, false);
        cam.Render();
        RenderTexture.active = rt;
        yield return new WaitForEndOfFrame();
        screenShot2.ReadPixels(new Rect(0, 0, resWidth, resHeight), 0, 0);
        screenShot2.Apply();
        cam.targetTexture = null;
        RenderTexture.active = null;
        Destroy(rt);
        // Leaves the full-screen image in screenShot2 without saving it; callers read it after the
        // coroutine finishes.
        yield return null;
    }



    public void capturerDiapo()
    {
        // Sets resWidth and resHeight to 128 until another method resets them from the screen
        // size.
        resWidth = resHeight = 128;
        RenderTexture rt = new RenderTexture(resWidth, resHeight, 24);
        cam.targetTexture = rt;
        Texture2D screenShot = new Texture2D(resWidth, resHeight, TextureFormat.RGB24, false);
        cam.Render();
        RenderTexture.active = rt;
        screenShot.ReadPixels(new Rect(0, 0, resWidth, resHeight), 0, 0);
        cam.targetTexture = null;
        RenderTexture.active = null;
        Destroy(rt);
        byte[] bytes = screenShot.EncodeToPNG();
        Destroy(screenShot);
        string ajoutChemin = "";
        if (Application.platform == RuntimePlatform.OSXPlayer)
        {
            ajoutChemin = "/..";
        }
        // indice numbers the thumbnails from 0 within a run; the write expects Media to exist, and
        // Start creates it when missing.
        string filename = Application.dataPath + ajoutChemin + "/../Media/screen_" + indice + ".png";
        System.IO.File.WriteAllBytes(filename, bytes);
        Debug.Log(string.Format("Took screenshot to: {0}", filename));
        indice++;

    }



    public void CaptureScreenshot()
    {
        string file = "";
        file = filename + "/" + System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".png";
        Debug.Log(" capture screenshot : " + file);
        Application.CaptureScreenshot(file);
    }


    public IEnumerator CaptureScreenshotCo()
    {

        // Hides the texture panel, the tooltip and, unless VerrousBarre is set, the menu bar so
        // they stay out of the capture; the watermark is shown instead.
        texturepanel.SetActive(false);
        if (!menupanel.VerrousBarre)
        {
            menupanel.panelMenuBar.SetActive(false);
        }
        toolTip.SetActive(false);

        filigramme.SetActive(true);
        // Waits for the frame to finish so the hidden and shown objects take effect before
        // capturing.
        yield return new WaitForEndOfFrame();
        string file = "";
        file = filename + "/" + System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".png";
        Debug.Log("co  capture screenshot : " + file);
        Application.CaptureScreenshot(file);
        // Waits for another frame end before bringing the panels back; the tooltip is not
        // re-enabled here.
        yield return new WaitForEndOfFrame();
        filigramme.SetActive(false);
        texturepanel.SetActive(true);
        if (!menupanel.VerrousBarre)
        {
            menupanel.panelMenuBar.SetActive(true);
        }

        yield return null;
    }



}

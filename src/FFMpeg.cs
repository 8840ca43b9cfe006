/*
 * Turns numbered PNG frames into an AVI movie by launching ffmpeg, then deletes the frames folder
 * once that process exits. Start must run first, because it fixes the output resolution and
 * resolves both paths above the data folder. Encode returns at once, and clean-up happens later in
 * the Exited handler.
 */
using System;
using System.Diagnostics;

using UnityEngine;
using System.IO;


public class FFMpeg : MonoBehaviour
{
    public string TempPath;
    public string VideoPath;
    public float ResolX, ResolY;
    public ScreenshotMovie captureur;
    string ajoutChemin = "/";
    // Use this for initialization
    void Start()
    {
        ResolX = Screen.width;
        ResolY = Screen.height;

        if (Application.platform == RuntimePlatform.OSXPlayer)
        {
            ajoutChemin = "/../";
        }
        // With TempPath set to Temp, this gives dataPath/../Temp/img_, so Encode reads four-digit
        // numbered frames such as img_0001.png through the %04d pattern.
        TempPath = Application.dataPath + ajoutChemin + "../" + TempPath + "/img_";
        // The folder only: each Encode names its file after its own time, so every export keeps its file.
        VideoPath = Application.dataPath + ajoutChemin + "../" + VideoPath;
        

    }

    public void Encode()
    {
        var suffix = "";
        if (Application.platform == RuntimePlatform.WindowsPlayer)
            suffix = ".dll";
        // The ffmpeg binary sits beside the data folder's parent and gets a .dll suffix on the
        // Windows player. Frames are read at 25 per second, scaled to the screen size taken in
        // Start and encoded at 1500 kbit/s.
        var ps = Shell(Path.Combine(Application.dataPath + ajoutChemin + "../", "ffmpeg" + suffix)
            ,

            "-r " + 25 + " -i \"" + TempPath + "%04d.png\" -filter:v \"scale=" + ResolX.ToString()+":"+ResolY.ToString()+ "\" -b " + 1500 + "k \"" + VideoPath + "/Movie_" + System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".avi\""

        );
        ps.Exited += new EventHandler(OnFfmpegExited);
    }
    void OnFfmpegExited(object sender, EventArgs e)
    {
        destroyImage();
        ((Process)sender).Dispose();
    }

    public void destroyImage()
    {
        // Removes captureur.folder and everything in it; Directory.Delete throws if the folder is
        // missing.
        System.IO.Directory.Delete(captureur.folder, true);
    }

    static Process Shell(string filename, string arguments)
    {

        Process process = new Process();
        process.StartInfo.Arguments = arguments;
        process.StartInfo.CreateNoWindow = true;
        process.StartInfo.UseShellExecute = false;
        process.StartInfo.FileName = filename;
        process.EnableRaisingEvents = true;
        process.Start();
        return process;
    }
}

/*
 * A Unity component that sets up global game state once in Start, then on every frame refreshes
 * the shared time and saves a screenshot when F12 is pressed. Start installs the logger, frame
 * rate and tile pool, switches to an 800x600 window, and on Windows renames the game window
 * through user32.
 */
using System.IO;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;

public class InitializerComponent : MonoBehaviour
{
    [DllImport("user32.dll",CharSet = CharSet.Unicode)]
    static extern System.IntPtr FindWindow(System.String className, System.String windowName);

    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    static extern bool SetWindowText(System.IntPtr hwnd, System.String txt);

    protected void Start()
    {
        LogService.Logger = new UnityDebugLogger();
        Communicator.DEBUG_MODE = false;
        Application.targetFrameRate = 60;
        TilePool.Instance.Initialize();
        Screen.fullScreen = false;
        Screen.SetResolution(800, 600, false);
        // FindWindow matches by window title, and the product name is passed as that title.
        if (System.OperatingSystem.IsWindows()) SetWindowText(FindWindow(null, Application.productName), "ポケットブックオンライン ～アーカイブ版～");
        TimeService.UpdateTime();
    }

    protected void Update()
    {
        TimeService.UpdateTime();
        if (Input.GetKeyDown(KeyCode.F12))
        {
            var dir = Application.dataPath + "/../ScreenShots";
            if (!File.Exists(dir))
                Directory.CreateDirectory(dir);
            var baseFileName = TimeService.Now.ToString("yyyyMMdd_HHmm");
            // Counts up from 1 and uses the first unused name, so three shots taken in the same
            // minute end in _1.png, _2.png and _3.png.
            for (int i = 0; i < int.MaxValue; i++)
            {
                var fileName = baseFileName + "_" + (i + 1) + ".png";
                if (!File.Exists(dir + "/" + fileName))
                {
                    ScreenCapture.CaptureScreenshot(dir + "/" + fileName);
                    return;
                }
            }
        }
    }
}

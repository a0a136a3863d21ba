// Stand-in for the renderer's screen capture: nothing renders here, so a capture is a blank texture of the asked size.
using System;
using UnityEngine;

public class ScreenshotController
{
    public static ScreenshotController Instance = new ScreenshotController();
    public Rect lastRect;
    public void CaptureByCamera(Camera camera, Rect rect, Action<Texture2D> done, string path) => CaptureByRect(rect, done, path, null);
    public void CaptureByRect(Rect rect, Action<Texture2D> done, string path, object x)
    {
        lastRect = rect;
        done(new Texture2D((int)rect.width, (int)rect.height));
    }
}

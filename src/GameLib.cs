/*
 * Small setup helpers. Scale2D writes the screen's aspect ratio, relative to the design's, into
 * existing data. AudioManager and WebViewManager each keep one static reference that their Init
 * sets.
 */
using UnityEngine;

namespace GameLib
{
    /// <summary>
    /// Stores in the "Scale2D" data how the screen's aspect compares with the 1080x1920 design.
    /// </summary>
    public static class Scale2D
    {
        public static void Init()
        {
            Update();
        }
        public static void Update()
        {
            // A 1080x1920 screen gives 1, and a square 1080x1080 screen gives 1 / 0.5625 ≈ 1.78.
            float scale = ((float)Screen.width / Screen.height) / (1080f / 1920f);
            // getData returns null for an unregistered name, so "Scale2D" must be added to
            // DataManager before Init or Update runs.
            DataManager.Instance.getData("Scale2D").SetNumberValue("scale", scale);
        }
    }

    public class GravityManager : Singleton<GravityManager>
    {
    }
    public class IconManager : Singleton<IconManager>
    {
    }
    public class GuideManager : Singleton<GuideManager>
    {
    }
    public class HintManager : Singleton<HintManager>
    {
    }

    public class AudioManager : MonoBehaviour
    {
        public static AudioManager Instance;
        public static void Init(GameObject root)
        {
            Instance = root.AddComponent<AudioManager>();
        }
    }

    public static class WebViewManager
    {
        public static WebViewObject view;
        public static void Init(WebViewObject webView)
        {
            view = webView;
        }
    }
}

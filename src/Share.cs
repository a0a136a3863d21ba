/*
 * On phones, shares the game either as the store URL text or as a screenshot; on other platforms
 * it opens the store rating instead. The screenshot path shows a logo, then captures through a
 * camera fitted to Bounds, or the full screen if there is no camera. ShareTexture then posts the
 * image with localized text and hides the logo. isShare blocks a second share while one is in
 * progress; it is cleared by the finish callback or when the app regains focus.
 */
using GallaTec;
using UnityEngine;
using UnityEngine.UI;

public class Share : MonoBehaviour
{
    /// <summary>
    /// True from the start of a share until it finishes or the app regains focus.
    /// </summary>
    private bool isShare;
    public Camera screenshotCamera;
    //分享来源
    public string shareStr = "扫描二维码下载应用程序";
    public BoxCollider2D Bounds;
    //Logo
    public GameObject logo;
    public static Share instance = null;
    public static Share Instance
    {
        get
        {
            return instance;
        }

        set
        {
            instance = value;
        }
    }
    public void ShareGame(bool isUrl=false)
    {
        if (!Utils.IsPhone())
        {
            ScoreTheGameManager.Instance.GoToStoreScore();
        }
        else
        {
            if (!isShare)
            {
                isShare = true;
                if (isUrl)
                {
                    ShareUrl();
                }
                else
                {
                    TakeScreenshot();
                }
            }
        }
    }

    private void TakeScreenshot()
    {
        logo.SetActive(true);
        string screenExt = Application.persistentDataPath + "/share.png";
        if (screenshotCamera != null)
        {
            screenshotCamera.gameObject.SetActive(true);
            float scale = 100;
            if (Bounds != null)
            {
                // Sets the view width to the Bounds width: aspect 2 and width 16 give size 4, a 16
                // by 8 view.
                screenshotCamera.orthographicSize =
                    screenshotCamera.orthographicSize * (Bounds.bounds.size.x / (screenshotCamera.aspect * screenshotCamera.orthographicSize * 2f));
                // Scale is pixels per world unit, lowered so the captured width never exceeds 2048
                // pixels; a Bounds 40.96 wide gets 50.
                if (Bounds.bounds.size.x > 20.48f)
                {
                    scale = 20.48f / Bounds.bounds.size.x * 100;
                }
            }
            //根据camera计算宽高
            float cameraHeight = screenshotCamera.orthographicSize * 2f;
            Vector2 cameraSize = new Vector2(screenshotCamera.aspect * cameraHeight, cameraHeight);
            float offsetY = 0;
            if (Bounds != null)
            {
                // Subtracting twice this offset makes the capture height equal the Bounds height:
                // an 8 tall view with 6 tall bounds gives 600 pixels at scale 100.
                offsetY = (cameraSize.y - Bounds.bounds.size.y) / 2;
            }
            ScreenshotController.Instance.CaptureByCamera(screenshotCamera,
                new Rect(0, 0, cameraSize.x * scale, (cameraSize.y - (offsetY * 2)) * scale),
                ShareTexture, screenExt);
            return;
        }
        // Without a camera, the whole screen is captured instead.
        ScreenshotController.Instance.CaptureByRect(new Rect(0, 0, Screen.width, Screen.height),
            ShareTexture, screenExt, null);
    }
    private void ShareTexture(Texture2D texture)
    {
            if (screenshotCamera != null)
            {
                screenshotCamera.gameObject.SetActive(false);
            }
            string screenExt = Application.persistentDataPath + "/share.png";
            ShareManager.Instance.Share(LocalizationManager.Instance.GetLocalizedValue(shareStr), texture, FinishedSharing, screenExt);
            Destroy(texture);
            logo.SetActive(false);
            isShare = false;
    }
    void OnApplicationFocus(bool hasFocus)
    {
        // Regaining focus unlocks sharing even if no finish callback arrived.
        if (hasFocus)
        {
            if (isShare)
            {
                isShare = false;
            }
        }
    }
    void OnApplicationPause(bool pauseStatus)
    {
    }
    /// <summary>
    /// Shows the shareHint popup with a localized success or failure message; the text is set only
    /// if the popup exists.
    /// </summary>
    void FinishedSharing(bool success, string str)
    {
        string hintStr = "";
        isShare = false;
        if (success)
        {
            hintStr = LocalizationManager.Instance.GetLocalizedValue("分享成功");
        } else {
            hintStr = LocalizationManager.Instance.GetLocalizedValue("分享失败了");
        }
        GameObject obj = UIController.Instance.PushHint("shareHint");
        if (obj)
        {
            obj.GetComponentInChildren<Text>().text = hintStr;
        }
    }
    public void ShareUrl()
    {
        ShareText(GameBaseDataManager.Instance.GetBaseStoreUrl());
    }
    public void ShareText(string t)
    {
        ShareManager.Instance.ShareText(t, FinishedSharing);
        isShare = false;
    }
}

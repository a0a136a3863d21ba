/*
 * Checkpoint touched by the player. On contact it shows obj, becomes GameStatus.target, saves its
 * position under the save-start key plus the stored level, then has GameStatus save the player
 * position. Sound and a Selection vibration play only on the first touch, and only if an
 * AudioStatusBase is present. obj reappears on becoming visible only after a touch, and hides
 * whenever the checkpoint leaves view.
 */
using UnityEngine;
using MoreMountains.NiceVibrations;
public class ReliveTarget : PlayerCollisionBase
{
    public GameObject obj;
    bool isShow = false;
    AudioStatusBase audioManager;
    // Start is called before the first frame update
    void Start()
    {
        audioManager = transform.GetComponent<AudioStatusBase>();
    }
    protected override void Collision()
    {
        if(isShow == false)
        {
            if (audioManager != null)
            {
                audioManager.play();
                VibrateManager.Instance.Vibrate(HapticTypes.Selection);
            }
           
        }
        obj.SetActive(true);
        isShow = true;
        GameStatus.Instance.target = transform;
        string key = GameStatus.Instance.GetSaveStartKey() + (GameStatus.Instance.gameStatusData.GetNumberValue("level").ToString("f0"));
        EncryptionManager.SetDouble(key + "RelivePx", GameStatus.Instance.target.position.x);
        EncryptionManager.SetDouble(key + "RelivePy", GameStatus.Instance.target.position.y);
        EncryptionManager.SetDouble(key + "RelivePz", GameStatus.Instance.target.position.z);
        EncryptionManager.Save();
        GameStatus.Instance.SavePlayerPosition();
    }

    private void OnBecameVisible()
    {
        if(isShow == true)
        {
            obj.SetActive(true);
        }
    }

    private void OnBecameInvisible()
    {
        obj.SetActive(false);
    }
}

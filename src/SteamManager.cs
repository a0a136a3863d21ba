using Steamworks;
using UnityEngine;


/// <summary>
/// Static instance and flags are shared by all scenes, so only one component may exist.
/// </summary>
[DisallowMultipleComponent]
public class SteamManager : MonoBehaviour
{
    static SteamManager s_instance;
    static bool s_EverInitialized = false;
    static SteamManager Instance
    {
        get
        {
            return s_instance;
        }
    }

    bool m_bInitialized = false;

    void Awake()
    {
        s_instance = this;
        m_bInitialized = SteamAPI.Init();
    }

    public static bool Initialized
    {
        get
        {
            // Reads through the static instance that Awake sets, so it needs one SteamManager to exist.
            return Instance.m_bInitialized;
        }
    }
}

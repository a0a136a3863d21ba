// Stand-ins for plugin namespaces that cannot be had here: NiceVibrations' haptic types, DOTween (nothing in it is called) and Steamworks (no Steam client here).
namespace MoreMountains.NiceVibrations
{
    public enum HapticTypes { Selection }
}

namespace DG.Tweening
{
}

namespace Steamworks
{
    public static class SteamAPI
    {
        /// <summary>No Steam client runs here, so initialization always fails.</summary>
        public static bool Init() => false;
    }
}

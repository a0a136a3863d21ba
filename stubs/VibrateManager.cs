// Stand-in for the phone's vibrator plugin: records the last haptic asked for.
using MoreMountains.NiceVibrations;

public class VibrateManager
{
    public static VibrateManager Instance;
    public HapticTypes? lastVibration;
    public static void Init() { Instance = new VibrateManager(); }
    public void Vibrate(HapticTypes type) { lastVibration = type; }
}

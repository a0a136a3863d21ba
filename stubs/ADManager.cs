// Stand-in for the ad network SDK: no ad is shown here, so a rewarded ad answers no reward unless a test sets rewardForTest.
using System;

public class ADManager
{
    public static ADManager Instance;
    public bool rewardForTest;
    public static void Init() { Instance = new ADManager(); }
    public void ShowRewardAd(Action<bool> result) { result(rewardForTest); }
}

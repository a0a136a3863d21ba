// Stand-in for the phone's native share sheet plugin: prints what is shared and reports success.
using System;
using UnityEngine;

public class NativeSocialShareManager : MonoBehaviour
{
    public static NativeSocialShareManager Instance;
    public void Share(string text, string imagePath, Action<bool, string> done)
    {
        Console.WriteLine("Share " + text + " " + imagePath);
        done(true, "");
    }
}

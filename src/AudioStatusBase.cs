using UnityEngine;

/// <summary>
/// Plays and stops the AudioSource on its object.
/// </summary>
public class AudioStatusBase : MonoBehaviour
{
    public void play()
    {
        GetComponent<AudioSource>().Play();
    }
    public void stop()
    {
        GetComponent<AudioSource>().Stop();
    }
}

using UnityEngine;

/// <summary>
/// Moves its object toward target a part of the way each frame.
/// </summary>
public class FollowingPlayer : MonoBehaviour
{
    public Transform target;
    public float speed = 3;
    void Update()
    {
        if (target != null)
        {
            transform.position = transform.position + (target.position - transform.position) * Mathf.Min(1, speed * Time.deltaTime);
        }
    }
}

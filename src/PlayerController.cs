/*
 * Sets the Rigidbody2D velocity directly: Jump and Fall replace only its vertical part, and Sprint
 * replaces only its horizontal part.
 */
using UnityEngine;

/// <summary>
/// The player's moves, through its Rigidbody2D, and its companion.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public FlyFriend flyFriend;
    public float jumpSpeed = 6;
    public float fallSpeed = 8;
    public float sprintSpeed = 8;
    Rigidbody2D body;
    void Start()
    {
        body = GetComponent<Rigidbody2D>();
        // The companion is given this transform to follow. Explore needs flyFriend to be set.
        if (flyFriend != null)
        {
            flyFriend.SetPlayer(transform);
            flyFriend.SetFollowTarget(transform);
        }
    }
    public void Jump()
    {
        // Jump, Fall and Sprint need Start to have run first, since body is set there.
        body.velocity = new Vector2(body.velocity.x, jumpSpeed);
    }
    public void Fall()
    {
        body.velocity = new Vector2(body.velocity.x, -fallSpeed);
    }
    public void Sprint()
    {
        body.velocity = new Vector2(sprintSpeed, body.velocity.y);
    }
    public void Explore()
    {
        flyFriend.Explore();
    }
}

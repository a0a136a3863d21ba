/*
 * Base trigger that calls the overridable Collision whenever a collider tagged Player enters.
 */
using UnityEngine;

public class PlayerCollisionBase : MonoBehaviour {

	protected void OnTriggerEnter2D(Collider2D collider)
	{
		if(collider.tag == "Player" )
		{
            Collision();
        }
    }
	 protected virtual void Collision()
    {

    }
}

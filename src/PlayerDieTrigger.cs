/*
 * Sets the player status to 0 when an Enemy-tagged collider enters or stays in this trigger while
 * the status is not already 0.
 */
using UnityEngine;

public class PlayerDieTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // The radius grows with difficulty: GameLevel 2 gives 0.05 + 0.4 = 0.45.
        transform.GetComponent<CircleCollider2D>().radius = (float)(0.05 + GameStatus.Instance.gameStatusData.GetNumberValue("GameLevel") * 0.2);
    }
	
	protected void OnTriggerEnter2D(Collider2D collider)
	{
		if(collider.tag == "Enemy" && GameStatus.Instance.GetPlayerStatus() != 0)
		{
			GameStatus.Instance.SetPlayerStatus(0);
        }
    }
    void OnTriggerStay2D(Collider2D collider)
    {
        if (collider.tag == "Enemy" && GameStatus.Instance.GetPlayerStatus() != 0)
        {
            GameStatus.Instance.SetPlayerStatus(0);
        }
    }
}

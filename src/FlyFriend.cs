/*
 * Drives a companion that follows a target through FollowingPlayer, looks toward the player and
 * briefly chases enemies. Trigger callbacks keep a list of overlapping transforms tagged
 * TriggerEnemy. Explore picks one of them and retargets the follower. Update then watches the
 * chase and ends it after two seconds, or when the enemy's trigger type leaves EnemyOn. It then
 * returns the follower to the stored player target.
 */
using System.Collections.Generic;
using UnityEngine;

public class FlyFriend : MonoBehaviour
{
    public FollowingPlayer follow;
    private Transform player;
    private Transform playerFollowTarget;
    public SpriteRenderer sRenderer;
    public Transform eye1;
    public Transform eye2;
    public AudioStatusBase music;
    /// <summary>
    /// Enemy currently chased; null while the companion is with the player.
    /// </summary>
    private Transform enemyTarget;
    private TriggerEnemyBase enemyTrigger;
    /// <summary>
    /// Seconds spent on the current chase, reset to zero whenever the chase ends.
    /// </summary>
    private float attackTime;
    void Start()
    {

    }
    private List<Transform> enemyList = new List<Transform>();
    public void Reset()
    {
        enemyList.Clear();
    }
    public void SetSortingLayer(int i)
    {
        sRenderer.sortingLayerID = i;
    }
    public void SetOrderLayer(int i)
    {
        sRenderer.sortingOrder = i;
    }
    public void SetPlayer(Transform t)
    {
        player = t;
    }
    /// <summary>
    /// Remembers the target so that a chase can end by sending the follower back here.
    /// </summary>
    public void SetFollowTarget(Transform t)
    {
        follow.target = t;
        playerFollowTarget = t;
    }
    /// <summary>
    /// Changes only the follower, leaving playerFollowTarget intact for the return.
    /// </summary>
    public void SetEnemyFollowTarget(Transform t)
    {
        follow.target = t;
    }
    /// <summary>
    /// Because dis starts at zero and is replaced whenever a distance is larger, the loop ends on
    /// the farthest live enemy; with distances 3 then 5 it keeps the one at 5.
    /// </summary>
    public void Explore()
    {
        float dis = 0;
        foreach(var i in enemyList)
        {
            // Unity's bool test skips entries whose objects were destroyed while still in the
            // list.
            if (i)
            {
                var temp = Vector3.Distance(transform.position, i.position);
                if(enemyTarget == null || dis < temp)
                {
                    enemyTarget = i;
                    dis = temp;
                }
            }
        }
        if(enemyTarget != null)
        {
            enemyTrigger = enemyTarget.GetComponent<TriggerEnemyBase>();
            SetEnemyFollowTarget(enemyTarget);
            if(music != null)
            {
                music.play();
            }
        }
    }
    void Update()
    {
        // Nothing runs until SetPlayer and SetFollowTarget have both been called.
        if(player == null || playerFollowTarget == null)
        {
            return;
        }
        if(enemyTarget != null)
        {
            attackTime += Time.deltaTime;
            UpdateEye(enemyTarget);
            if (enemyTrigger.type != TriggerEnemyType.EnemyOn || attackTime > 2.0f)
            {
                enemyTarget = null;
                attackTime = 0;
                SetFollowTarget(playerFollowTarget);
            }
        }
        else
        {
            // A chased enemy destroyed mid-chase leaves the follow target empty; the chase ends.
            if (follow.target == null)
            {
                attackTime = 0;
                SetFollowTarget(playerFollowTarget);
            }
            UpdateEye(player);
        }  
    }
    /// <summary>
    /// Points each eye's right axis at the target, then flips the body and eyes with the sign of
    /// the x scale; Mathf.Abs keeps the size, so repeated calls only change the facing.
    /// </summary>
    public void UpdateEye(Transform t)
    {
        eye1.right = t.position - eye1.position;
        eye2.right = t.position - eye2.position;
        if (t.position.x > transform.position.x)
        {
            transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
            eye2.localScale = new Vector3(Mathf.Abs(eye2.localScale.x), eye2.localScale.y, eye2.localScale.z);
            eye1.localScale = new Vector3(Mathf.Abs(eye1.localScale.x), eye1.localScale.y, eye1.localScale.z);
        }
        else
        {
            transform.localScale = new Vector3(-Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
            eye2.localScale = new Vector3(-Mathf.Abs(eye2.localScale.x), eye2.localScale.y, eye2.localScale.z);
            eye1.localScale = new Vector3(-Mathf.Abs(eye1.localScale.x), eye1.localScale.y, eye1.localScale.z);
        }
    }
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "TriggerEnemy")
        {
            if (!enemyList.Contains(collision.transform))
            {
                enemyList.Add(collision.transform);
            }
        }
    }
    /// <summary>
    /// Stay re-adds enemies that are still overlapping, so the list refills after Reset clears it.
    /// </summary>
    public void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "TriggerEnemy")
        {
            if (!enemyList.Contains(collision.transform))
            {
                enemyList.Add(collision.transform);
            }
        }
    }
    public void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "TriggerEnemy")
        {
            if (enemyList.Contains(collision.transform))
            {
                enemyList.Remove(collision.transform);
            }
        }
    }
}

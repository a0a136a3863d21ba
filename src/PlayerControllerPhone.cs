/*
 * Touch button that fires one player action per press. Pointer down sets isDown, and the next
 * Update runs the first enabled action among jump, fall, sprint and skill. isEnd then blocks
 * repeats until the pointer lifts or leaves, which clears both flags.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PlayerControllerPhone : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler {
	public PlayerController controller;
    public bool isJump;
    public bool isFall;
    public bool isRunEx;
    public bool isSkill;
    public int walkSpeed;
    public bool isEnd;
    bool isDown;
	// Use this for initialization
	void Start () {
		// Looks up the object named Player at start, replacing any value set in the inspector.
		controller = GameObject.Find("Player").GetComponent<PlayerController>();
	}
	
	// Update is called once per frame
	void Update () {
		if(isDown && !isEnd)
		{
			isEnd = true;
			if( isJump ) 
			{
				controller.Jump();
			}
			else if( isFall )
			{
                controller.Fall();
            }
			else if( isRunEx )
			{
                controller.Sprint();
            }
			else if( isSkill )
			{
                controller.Explore();
            }
		}
	}
    public void OnPointerDown(PointerEventData eventData)
    {
		isDown = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
		TouchEnd();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
		TouchEnd();
    }
    void TouchEnd()
    {
        isDown = false;
        isEnd = false;
    }

}

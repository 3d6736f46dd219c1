/*
 * Prepares the level's jump control in Start. StartPlayer then does a one-frame jump, hides the
 * button and, 1.5 s later, hands control to the joystick through WaitMethod.
 */
using UnityEngine;

public class StuntPlayerController : MonoBehaviour
{
	public GameObject Player;
	
	public GameObject JumpButton;
	public GameObject JumpButton1;
	public GameObject JoyStick;
	public float jumpForward;
	public float jumpHeight;
	void Start()
	{
		
		if(Player == null)
		{
			// Falls back to this object when no player is assigned.
			Player = this.gameObject;
		}
		
	 	if(GlobalScripts.CurrLevelIndex == 4)
		{
			JumpButton1.SetActive(true);
		}
		else
		{
			JumpButton.SetActive(true);
		}
		
		JoyStick.SetActive(false);
		// Only level 4 overrides the jump strengths set in the Inspector.
		if(GlobalScripts.CurrLevelIndex == 4)
		{
			jumpHeight = 9000;
			jumpForward = 7000;
		}
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}
	public void StartPlayer()
	{
		if(GlobalScripts.CurrLevelIndex == 1)
		{
			// Level 1 plays a jump clip, queues idle after it and retargets the camera. Other
			// levels play walk instead.
			Player.GetComponent<CharacterController>().Move(Player.transform.forward*10*Time.deltaTime);                                      
			Player.transform.animation.CrossFade("jump", 1f);                                        
			Player.GetComponent<CharacterController>().transform.Translate(Player.transform.up * Time.deltaTime* jumpHeight);           
			Player.GetComponent<CharacterController>().Move(Player.transform.forward * jumpForward * Time.deltaTime);                      
			JumpButton.SetActive(false);
			Invoke("WaitMethod",1.5f);
			Player.transform.animation.CrossFadeQueued("idle", 0.1f);        
			GameObject.Find("PlayerCam").SendMessageUpwards("ChangeTarget1");
		}
		else
		{
			Player.GetComponent<CharacterController>().Move(Player.transform.forward*10*Time.deltaTime);                                      
			Player.transform.animation.CrossFade("walk",0.1f);                                        
			// The whole lift happens in this single call. With jumpHeight 9000 and a 0.02 s frame,
			// the player shifts 180 units along transform.up at once.
			Player.GetComponent<CharacterController>().transform.Translate(Player.transform.up * Time.deltaTime* jumpHeight);           
			Player.GetComponent<CharacterController>().Move(Player.transform.forward * jumpForward * Time.deltaTime);                      
			(GlobalScripts.CurrLevelIndex == 4 ? JumpButton1 : JumpButton).SetActive(false);
			// The joystick stays hidden until WaitMethod runs and returns the player to idle.
			Invoke("WaitMethod",1.5f);
		}
		
		
	}
	void WaitMethod()
	{
		JoyStick.SetActive(true);
		Player.transform.animation.CrossFade("idle", 0.1f);
	}
}

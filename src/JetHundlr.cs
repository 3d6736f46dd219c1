/*
 * On first touching a destination-tagged collider, the body stops physics movement and Man
 * reappears at playerPos's starting point.
 */
using UnityEngine;

public class JetHundlr : MonoBehaviour {
	
	public GameObject Man;
	public GameObject ManDest;
	public GameObject playerPos;
	public GameObject joystick1;
	
	Vector3 pos;
	
	bool col;
	
	void Start () {
		// Read once, so later moves of playerPos are ignored.
		pos = playerPos.transform.position;
	}  
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnCollisionEnter (Collision collision)
	{
		if (collision.collider.CompareTag ("destination") && !col) {
			rigidbody.isKinematic = true;
			// Makes any later destination hit do nothing.
			col = true;
			ManDest.SetActive (true);
			Man.transform.position = pos;
			Man.SetActive (true);
			joystick1.SetActive(true);
			
			GameObject.Find("PlayerCam").SendMessageUpwards("ChangeTarget1");
		}
	}
}

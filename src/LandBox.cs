/*
 * Checks whether each object starting or ending a collision is tagged Player; player is a public
 * reference.
 */
using UnityEngine;

public class LandBox : MonoBehaviour {
    public GameObject player;

    void OnCollisionEnter(Collision collision) {
        if (collision.gameObject.tag == "Player") {
        }
    }

	void OnCollisionExit(Collision collision){
		if(collision.gameObject.tag == "Player"){
           

        }
    }
}

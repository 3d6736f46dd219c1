using UnityEngine;

/// <summary>
/// Keeps the camera rig on the target it follows. The ChangeTarget messages reach it through
/// SendMessageUpwards on "PlayerCam".
/// </summary>
public class CameraFollow : MonoBehaviour {

	public Transform target;
	public Transform target1;
	public Transform target2;
	public Transform target3;
	public Vector3 offset;

	// Update is called once per frame
	void Update () {
		transform.position = target.position + offset;
	}

	public void ChangeTarget1 () {
		target = target1;
	}

	public void ChangeTarget2 () {
		target = target2;
	}

	public void ChangeTarget3 () {
		target = target3;
	}
}

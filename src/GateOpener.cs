/*
 * A button call sets a flag, and the next Update applies one fixed rotation and clears it.
 */
using UnityEngine;
using System.Collections;

public class GateOpener : MonoBehaviour {

	/// <summary>
	/// Static, so the first instance whose Update sees it clears it for all instances.
	/// </summary>
	public static bool open;
	public float x;
	public float y;

	public float smooth = 2.0F;

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
		if (open) {
			Debug.Log("in rot");
			transform.rotation = Quaternion.Euler (x, 0, y);
			open = false;
		}

	}

	IEnumerator WWait()
	{
		yield return new WaitForSeconds(2.5f);
	}

	public void OnBtnGate ()
	{
		open = true;
	}
}

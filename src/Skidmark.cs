/*
 * Turns the skid-mark and smoke objects on when ShowSkidMarks is called, keeps them on while
 * isTrue holds, and switches them off about four seconds later.
 */
using UnityEngine;
using System.Collections;

public class Skidmark : MonoBehaviour
{
	public GameObject skidobjects;
	public GameObject SkidSmokes;
	Vector3 colliderCenter;
	bool tostop;
	
	public bool isTrue = false;
	void Start()
	{
		
	}
	
	void Update()
	{
		if(tostop)
		{
			tostop = false;
		}
		if(isTrue)
		{
			skidobjects.SetActive(true);
			SkidSmokes.SetActive(true);
		}
	}
	
	public void ShowSkidMarks()
	{
		isTrue = true;
		
		// Each call starts its own timer, so the earliest timer still pending switches the effects
		// off.
		StartCoroutine("StopSkids",4);
	}
	
	IEnumerator StopSkids(float t)
	{
		yield return new WaitForSeconds(t);
	
		isTrue = false;
		skidobjects.SetActive(false);
		SkidSmokes.SetActive(false);
	}
}

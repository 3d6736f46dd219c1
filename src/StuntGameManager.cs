/*
 * Sets up the stunt scene on load, choosing which player figure, vehicle, gear and environment are
 * active from GlobalScripts.CurrLevelIndex 0 to 4. Any other index leaves every object as it was
 * placed in the scene. CreatUnrealisticEffect can later switch on an extra effect under Man2.
 */
using UnityEngine;

public class StuntGameManager : MonoBehaviour
{
	
	public GameObject Jet;
	public GameObject Jet2;
	public GameObject Man;
	public GameObject Man2;
	public GameObject Env1;
	public GameObject Env2;
	public GameObject gear;
	
	Vector3 posEnv;
	void Start()
	{
		if(GlobalScripts.CurrLevelIndex == 0)
		{
			Man.SetActive(true);
			Jet.SetActive(false);
			Jet2.SetActive(false);
			gear.SetActive(false);
			Env1.SetActive(true);
			Env2.SetActive(false);
		}
		if(GlobalScripts.CurrLevelIndex ==1)
		{
			// Level 1 is the only case that shows Env2 and gear and hides Man. It also asks the
			// PlayerCam object to change its target.
			GameObject.Find("PlayerCam").SendMessageUpwards("ChangeTarget2");
			Debug.Log("lvl2");
			Man.SetActive(false);
			Env1.SetActive(false);
			Env2.SetActive(true);
			Jet.SetActive(true);
			Jet2.SetActive(false);
			gear.SetActive(true);
		}
		if(GlobalScripts.CurrLevelIndex ==2)
		{
			Man.SetActive(true);
			Jet.SetActive(false);
			Jet2.SetActive(false);
			gear.SetActive(false);
			Env1.SetActive(true);
			Env2.SetActive(false);
		}
		if(GlobalScripts.CurrLevelIndex == 3)
		{
			Man.SetActive(true);
			Jet.SetActive(false);
			Jet2.SetActive(true);
			gear.SetActive(false);
			Env1.SetActive(true);
			Env2.SetActive(false);
		}
		if(GlobalScripts.CurrLevelIndex == 4)
		{
			// Man is left in its scene state here. Man2 is shown only in this level.
			Man2.SetActive(true);
			Jet2.SetActive(false);
			GameObject.Find("PlayerCam").SendMessageUpwards("ChangeTarget3");
			Jet.SetActive(false);
			gear.SetActive(false);
			Env1.SetActive(true);
			Env2.SetActive(false);
		}
	}
	// Update is called once per frame
	void Update()
	{
		
	}
	public void CreatUnrealisticEffect()
	{
		// Assumes Man2 has at least one child, since GetChild(0) throws otherwise.
		Man2.transform.GetChild(0).gameObject.SetActive(true);
	}
}

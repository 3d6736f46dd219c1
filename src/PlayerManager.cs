/*
 * Caches the player's enemy indicator and controller on Awake, then in Start hands the indicator's
 * cockpit camera, if one is set, to the scene's FlightView.
 */
using UnityEngine;

[RequireComponent(typeof(EnemyIndicator))]
[RequireComponent(typeof(PlayerDead))]
[RequireComponent(typeof(RadarSystem))]
[RequireComponent(typeof(PlayerController))]
public class PlayerManager : MonoBehaviour
{
	[HideInInspector]
	public PlayerController PlayerControl;
	[HideInInspector]
	public EnemyIndicator Indicate;

	void Awake()
	{
		// The RequireComponent attributes keep both lookups from finding nothing.
		Indicate = GetComponent(typeof(EnemyIndicator)) as EnemyIndicator;
		PlayerControl = GetComponent(typeof(PlayerController)) as PlayerController;
	}

	// Use this for initialization
	void Start()
	{
		FlightView flightView = FindObjectOfType(typeof(FlightView)) as FlightView;
		// Unity's object truth test skips a camera that is unassigned or destroyed.
		if (Indicate.CockpitCamera) {
			flightView.AddCamera(Indicate.CockpitCamera);
		}
	}
	
	// Update is called once per frame
	void Update()
	{
	}
}

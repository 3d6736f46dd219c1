// Stand-in for the flight kit's classes that the scripts name. Their flying, radar and death
// logic is not rebuilt: only the members called here, so the scripts can hand them on.
using System.Collections.Generic;
using UnityEngine;

public class FlightSystem : MonoBehaviour { }
public class PlayerDead : MonoBehaviour { }
public class RadarSystem : MonoBehaviour { }

public class PlayerController : MonoBehaviour
{
	public bool Active = true;
}

public class EnemyIndicator : MonoBehaviour
{
	public Camera CockpitCamera;
}

public class FlightView : MonoBehaviour
{
	/// <summary>The views it can switch between.</summary>
	public List<Camera> Cameras = new List<Camera>();

	public void AddCamera(Camera camera) => Cameras.Add(camera);
}

using UnityEngine;

/// <summary>
/// Ensures waypoints are neatly arranged on top of terrains.
/// </summary>
public class AlignWaypoint1 : MonoBehaviour
{
	void Update ()
	{
		// With no active terrain the waypoint stays put; otherwise its height snaps to the terrain
		// each frame.
		if (Terrain.activeTerrain)
		{
			float height = Terrain.activeTerrain.SampleHeight(transform.position);
			transform.position = new Vector3(transform.position.x, height, transform.position.z);
		}
	}
}

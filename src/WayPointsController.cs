using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Added by MapController to each path of the map: appends the world positions of the path's
/// children, in child order, to listPatch, so the n-th path child is path n.
/// </summary>
public class WayPointsController : MonoBehaviour
{
	void Awake ()
	{
		List<Vector2> listPoint = new List<Vector2> ();
		foreach (Transform point in transform) {
			listPoint.Add (point.position);
		}
		StaticLOLDefends.listPatch.Add (listPoint);
	}
}

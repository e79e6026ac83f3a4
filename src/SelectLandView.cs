using UnityEngine;

/// <summary>
/// Mark on the land plot chosen for building; parked at its start position while hidden.
/// </summary>
public class SelectLandView : MonoBehaviour
{
	public static SelectLandView instance;
	private Vector3 neoPosition;

	void Start ()
	{
		instance = this;
		neoPosition = transform.position;
	}

	public void View (Vector2 pos)
	{
		transform.position = new Vector3 (pos.x, pos.y, neoPosition.z);
	}

	public void Hide ()
	{
		transform.position = neoPosition;
	}
}

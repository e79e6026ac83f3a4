using UnityEngine;

public class TestMovement : MonoBehaviour {

	public float speed;
	float stateTime;
	float percent;
	public Vector3 startVect {
		get;
		set;
	}
	public Vector3 destVect {
		get;
		set;
	}
	public bool isRunning
	{
		get ;
		set;
	}
	public float duration
	{
		get;
		set;
	}

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (isRunning) {
			// Time is scaled by gameSpeed, so a speed of 0 freezes the bullet in place.
			stateTime+= Time.deltaTime*StaticLOLDefends.gameSpeed;
			// The bullet moves linearly. For example, with a duration of 0.5, 0.25 seconds in
			// gives percent 0.5, which is halfway.
			percent= stateTime/duration;
			// At its destination the bullet stops there and is destroyed.
			if (percent >= 1) {
				percent = 1;
				Destroy(gameObject);
			}

			// z is forced to 0 here, even though the bullet was spawned at z -2.
			transform.position=new  Vector3(startVect.x+(destVect.x-startVect.x)*percent,startVect.y+(destVect.y-startVect.y)*percent,0);
		}
	}
}

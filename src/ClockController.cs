/*
 * Animates two clock hands: after a 3.3 second delay RunClock runs once a second, turning the
 * minius hand 6 degrees per call.
 */
using UnityEngine;

public class ClockController : MonoBehaviour {
	public Transform hour, minius;
	float miniusZRotation;
	float hourZRotation;
	float neoMiniusZRotation;

	void Start () {
		// The angles are kept negated, as RunClock shows them.
		miniusZRotation = -minius.eulerAngles.z;
		minius.eulerAngles = new Vector3(0, 0, -miniusZRotation);
		neoMiniusZRotation = miniusZRotation;
		hourZRotation = -hour.eulerAngles.z;

		InvokeRepeating("RunClock", 3.3f, 1);
	}

	void RunClock(){
		miniusZRotation += 6;
		minius.eulerAngles = new Vector3(0, 0, -miniusZRotation);

		// After 60 calls the minius angle is 360 past its start, so it wraps back and the hour
		// hand steps 6 degrees.
		if(miniusZRotation - 360 >= neoMiniusZRotation){
			miniusZRotation -= 360;
			
			hourZRotation += 6;
			hour.eulerAngles = new Vector3(0, 0, -hourZRotation);
		}
	}
}

/*
 * On each left click, fires five bullets from this object: one straight at the clicked world point
 * and four fanned 5 and 12 degrees to either side, all travelling the same distance. Each bullet
 * is a fresh prefab instance with a TestMovement that carries it from here to its target.
 */
using UnityEngine;

public class Test : MonoBehaviour {

	public GameObject bulletPrefabs;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetMouseButtonDown (0))
		{
			Vector3 destVect = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			
			ShotToDest(destVect);


			//tính góc
			float deltaAngle = Mathf.Atan((destVect.y - transform.position.y)/(destVect.x - transform.position.x))
				*Mathf.Rad2Deg;

			//tính khoàng cách
			float distance = Vector2.Distance(destVect,transform.position);
			
			Shot(deltaAngle - 5,distance,destVect);
			Shot(deltaAngle - 12,distance,destVect);
			
			Shot(deltaAngle + 12,distance,destVect);
			Shot(deltaAngle + 5,distance,destVect);
		}
	}

	void Shot(float angle , float distance , Vector3 destVect)
	{
		// Atan only covers -90 to 90 degrees, so a target on the left is handled by negating both
		// offsets. For a target at (-3, 4) from here, the angle is about -53 degrees, which gives
		// offsets (3, -4), negated to (-3, 4).
		float deltaX = distance * Mathf.Cos (angle * (Mathf.PI / 180));
		float deltaY = distance * Mathf.Sin (angle * (Mathf.PI / 180));
		if(destVect.x > transform.position.x)
		{
			Vector3 destBulletVect = new Vector3 (transform.position.x + deltaX, transform .position.y + deltaY, -2);
			ShotToDest(destBulletVect);
		}
		else
		{
			Vector3 destBulletVect = new Vector3 (transform.position.x - deltaX, transform .position.y - deltaY, -2);
			ShotToDest(destBulletVect);
		}
	}

	void ShotToDest(Vector3 touchInput)
	{
		GameObject goBullet = Instantiate (bulletPrefabs) as GameObject;
		goBullet.transform.localPosition = new Vector3 (transform.position.x, transform.position.y, -2);
		TestMovement tm = goBullet.AddComponent<TestMovement> ();
						
		tm.destVect = touchInput;
		tm.startVect = transform.position; 
						
		float distance = Vector2.Distance (touchInput, transform.position);
		
		// Duration is distance divided by 10, so a target 5 units away takes 0.5 seconds at
		// gameSpeed 1.
		int speed = 10;
		float duration = distance / speed;
		tm.duration = duration;
		
		tm.isRunning = true;
	}
}

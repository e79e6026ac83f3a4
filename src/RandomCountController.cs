/*
 * Counts down 30 seconds scaled by game speed, showing the whole seconds left on a label; at zero
 * it spawns a random pooled mob at its own spot under the same parent, resets the timer and
 * returns itself to the pool.
 */
using UnityEngine;
using BaPK;

public class RandomCountController : MonoBehaviour {
	float timeRemail;
	public BaPK.LabelGui time;

	void Start () {
		timeRemail = 30;
	}
	
	void Update () {
		if(timeRemail > 0){
			timeRemail -= Time.deltaTime * StaticLOLDefends.gameSpeed;
			// The cast truncates, so 29.7 seconds left shows as 29.
			time.setText((int)timeRemail+"");
			time.Build();
		}else{
			returnRandom();
			timeRemail = 30;
			RandomPool.instance.PoolObject(this.gameObject);
		}
	}

	void returnRandom(){
		string[] arrayName = {"Purple_Animal", "Nature_Mob", "Stone_Mob"};
		int index = Random.Range(0,1000)%3;
		string name = arrayName[index];
		GameObject mob = RandomPool.instance.GetObjectForType(name, false, false);
		mob.transform.parent = this.transform.parent;
		mob.transform.localPosition = this.transform.localPosition;
	}
}

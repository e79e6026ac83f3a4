using UnityEngine;

/// <summary>
/// Follows its target every frame and returns itself to BulletPool once the target is destroyed or
/// inactive.
/// </summary>
public class TypeTwoLand : MonoBehaviour {
	public Transform target;
	Animator animator;
	float neoSpeedAnimator;

	void Start () {
		animator = this.gameObject.GetComponent<Animator>();
		// Base speed is cached once so Update can rescale by gameSpeed without compounding.
		neoSpeedAnimator = animator.speed;
	}

	void Update () {
		if(StaticLOLDefends.isPause){
			animator.speed = 0;
		}else{
			animator.speed = neoSpeedAnimator * StaticLOLDefends.gameSpeed;
			if(target && target.gameObject.activeInHierarchy){
				transform.position = target.position;
			}else{
				BulletPool.instance.PoolObject(this.gameObject);
			}
		}
	}

	void EndAnimation () {
		// Only the object named Suolaka_Nomal leaves a hit effect. The effect is parented to the
		// target so it moves with it.
		if(this.gameObject.name.Equals("Suolaka_Nomal")){
			CreatEffectHurt("MonsterBeHitBySolaka", target.position);
		}
		BulletPool.instance.PoolObject(this.gameObject);
	}

	void removeBulet(GameObject bullet){
		if(target.tag.Equals("Enemy")){
			MonsterController move = target.GetComponent<MonsterController>();
			if(move.listBullet.Contains(bullet)){
				move.listBullet.Remove(bullet);
			}
		}
		else if(target.tag.Equals("Tree")){
			TreeController move = target.GetComponent<TreeController>();
			if(move.listBullet.Contains(bullet)){
				move.listBullet.Remove(bullet);
			}
		}
	}

	void CreatEffectHurt(string nameEffect, Vector2 pos){
		GameObject gameObjectTemp = EffectPool.instance.GetObjectForType(nameEffect, false, false);
		gameObjectTemp.transform.parent = target;
		gameObjectTemp.transform.position = pos;
	}
}

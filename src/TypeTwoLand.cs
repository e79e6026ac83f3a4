/*
 * Keeps a pooled animated object on its target: each frame it follows the target while the target
 * is active, and otherwise returns to BulletPool; pause stops the animator and game speed scales
 * it. EndAnimation returns it to the pool, first spawning a hit effect under the target for
 * Suolaka_Nomal.
 */
using UnityEngine;

public class TypeTwoLand : MonoBehaviour {
	public Transform target;
	Animator animator;
	float neoSpeedAnimator;

	void Start () {
		animator = this.gameObject.GetComponent<Animator>();
		// The base speed is recorded once, so each frame scales from it rather than from an
		// already scaled value.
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
		if(this.gameObject.name.Equals("Suolaka_Nomal")){
			CreatEffectHurt("MonsterBeHitBySolaka", target.position);
		}
		BulletPool.instance.PoolObject(this.gameObject);
	}

	void removeBulet(GameObject bullet){
		if(target.tag.Equals("Enemy")){
			MonsterController monster = target.GetComponent<MonsterController>();
			if(monster.listBullet.Contains(bullet)){
				monster.listBullet.Remove(bullet);
			}
		}
		else if(target.tag.Equals("Tree")){
			TreeController tree = target.GetComponent<TreeController>();
			if(tree.listBullet.Contains(bullet)){
				tree.listBullet.Remove(bullet);
			}
		}
	}

	void CreatEffectHurt(string nameEffect, Vector2 pos){
		GameObject bulletHit = EffectPool.instance.GetObjectForType(nameEffect, false, false);
		bulletHit.transform.parent = target;
		bulletHit.transform.position = pos;
	}
}

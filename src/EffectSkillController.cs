/*
 * Shows a one-shot effect: SetView activates the object and plays an animator state chosen by id,
 * and EndAnimation hides it again.
 */
using UnityEngine;

public class EffectSkillController : MonoBehaviour {
	Animator animator;

	void Awake () {
		animator = this.gameObject.GetComponent<Animator>();
	}

	void EndAnimation () {
		this.gameObject.SetActive(false);
	}

	public void SetView (int id) {
		this.gameObject.SetActive(true);
		if(id == 0){
			animator.Play("Blue");
		}
		else if(id == 1){
			animator.Play("Red");
		}
		else if(id == 2){
			animator.Play("Purple");
		}
		else if(id == 3){
			animator.Play("Yellow");
		}
		else if(id == SOUND_EFFECT.warning){
			animator.Play("Bosss");
		}
	}
}

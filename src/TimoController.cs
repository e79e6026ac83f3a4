/*
 * Plays the Full state on start and exposes itself through the static instance.
 */
using UnityEngine;

public class TimoController : MonoBehaviour {
	public Animator animator;
	public static TimoController instance;

	void Start () {
		animator = this.gameObject.GetComponent<Animator>();
		animator.Play("Full");
		instance = this;
	}
}

/*
 * Opens and closes a panel through Animator states; Open and Close clear isClick, and EndAnmation
 * sets it again and, after a close, plays "Nomal". OnEnable resets to closed and clickable.
 */
using UnityEngine;

public class MoreButtonController : MonoBehaviour {
	public static MoreButtonController instance;
	public bool isOpen;
	public bool isClick;
	Animator animator;

	void OnEnable(){
		isClick = true;
		isOpen = false;
	}

	// Use this for initialization
	void Start () {
		instance = this;
		animator = this.gameObject.GetComponent<Animator> ();
	}

	public void Open(){
		isClick = false;
		animator.Play ("Open");
		isOpen = true;
	}

	public void Close(){
		isClick = false;
		animator.Play ("Close");
		isOpen = false;
	}

	// anmation open
	void EndAnmation(){
		isClick = true;
		if (!isOpen) {
			animator.Play ("Nomal");
		}
	}
}

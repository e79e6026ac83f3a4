/*
 * Plays an Animator state chosen by id: 0 and 1 each select a named state, and any other id does
 * nothing.
 */
using UnityEngine;

public class CharacterMapMenu : MonoBehaviour {

    private Animator myAnimator;

    /// <summary>
    /// The Animator is fetched again on every enable, so SetAction only works once this object has
    /// been enabled.
    /// </summary>
    void OnEnable() {
        myAnimator = gameObject.GetComponent<Animator>();
    }

    public void SetAction(int id) {
        if (id == 0) {
            myAnimator.Play("Lv3");
        }
        else if (id == 1) {
            myAnimator.Play("Win_003");
        }
    }
}

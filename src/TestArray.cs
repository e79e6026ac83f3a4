/*
 * Replaces the inspector-set array with 1, 2, 3 on start and prints each value.
 */
using UnityEngine;

public class TestArray : MonoBehaviour {

	public int[] array;

	// Use this for initialization
	void Start () {

		array = new int[] { 1, 2, 3 };
		foreach (int i in array) {
			print (i.ToString ());
		}
	}
}

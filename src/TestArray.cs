using UnityEngine;

public class TestArray : MonoBehaviour {

	public int[] array;

	// Use this for initialization
	void Start () {

		int[] mang = { 1, 2, 3 };
		// The Inspector value of array is replaced with this three-element literal.
		array = mang;
		foreach (int i in array) {
			print (i.ToString ());
		}
	}
}

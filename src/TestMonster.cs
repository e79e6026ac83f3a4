using UnityEngine;

public class TestMonster : MonoBehaviour {

	public int test;

	public string v;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// This runs every frame, so the child renderers are fetched and their count is printed
		// each frame.
		ChangeSortLayer ();
	}

	void ChangeSortLayer()
	{
		SpriteRenderer[] allSpriteRenders = gameObject.GetComponentsInChildren<SpriteRenderer> ();
	    
		print (allSpriteRenders.Length);
		foreach (SpriteRenderer sr in allSpriteRenders) {
			// test is used directly as a sorting layer ID, not as an index.
			sr.sortingLayerID = test;
		}
	}
}

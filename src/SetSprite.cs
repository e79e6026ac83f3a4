/*
 * Puts every SpriteRenderer on this object and its children, inactive ones included, on sorting
 * layer id 122 once, in Start.
 */
using UnityEngine;

public class SetSprite : MonoBehaviour {

	// Use this for initialization
    void Start() {
        ChangeSortLayer();
    }
    void ChangeSortLayer()
    {
        SpriteRenderer[] TexttureObjects = this.gameObject.GetComponentsInChildren<SpriteRenderer>(true);
        if (TexttureObjects.Length > 0)
        {
            foreach (SpriteRenderer TexttureObject in TexttureObjects)
            {
                TexttureObject.sortingLayerID = 122;
            }
        }
        else
        {
            SpriteRenderer TexttureObject = this.gameObject.GetComponent<SpriteRenderer>();
            TexttureObject.sortingLayerID = 122;
        }
    }
}

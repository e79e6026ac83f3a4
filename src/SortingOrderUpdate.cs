/*
 * Caches this object's renderer in Start and removes this component when there is no renderer. The
 * component also runs in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SortingOrderUpdate : MonoBehaviour
{
    public float SortingOrder;
    private Renderer cachedRenderer;

    // Use this for initialization
    void Start()
    {
        this.cachedRenderer = this.renderer;
        if (!this.cachedRenderer)
        {
            Destroy(this);
        }
    }
}

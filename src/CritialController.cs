using UnityEngine;

public class CritialController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// Returns the effect to EffectPool rather than destroying it, so it can be reused.
    /// </summary>
    void EndAnimation()
    {  
       EffectPool.instance.PoolObject(gameObject);
    }
}

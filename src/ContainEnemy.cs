/*
 * Once a second, while this object has children, returns its first child to MonsterPool. The timer
 * counts unscaled frame time, restarts after each return and holds its value while there are no
 * children.
 */
using UnityEngine;

public class ContainEnemy : MonoBehaviour
{
    private float time;
    private float timeCount;

	// Use this for initialization
	void Start ()
	{
        time = 1;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (transform.childCount > 0)
	    {
            if (timeCount < time)
            {
                timeCount += Time.deltaTime;
            }
            else
            {
                MonsterPool.instance.PoolObject(transform.GetChild(0).gameObject);
                timeCount = 0;
            }
        }
	}

    void SetObjectToList()
    {
        
    }
}

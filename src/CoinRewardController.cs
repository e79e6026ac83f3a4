/*
 * Floating coin popup that rises at 1.5 units per second, scaled by game speed, until its local y
 * reaches 2, then resets and returns itself to EffectPool. UpdateLabel shows the amount with a +
 * or - sign.
 */
using UnityEngine;
using EvmeTo;

public class CoinRewardController : MonoBehaviour {
    public Transform coin;
    private float deltaY;
    private float speed;
    public LabelGui coinLb;
	// Use this for initialization
	void Start () {
        speed = 1.5f;
	}
	
	// Update is called once per frame
	void Update () {
        if (coin.localPosition.y < 2f)
        {
            deltaY += speed * Time.deltaTime * StaticLOLDefends.gameSpeed;
            coin.transform.localPosition = new Vector2(0, deltaY);
        }
        else
        {
            deltaY = 0f;
            coin.transform.localPosition = new Vector2(0, 0);
            EffectPool.instance.PoolObject(gameObject);
        }
	}

    public void UpdateLabel(int reward,bool isAdd = true)
    {
        if (isAdd)
        {
            coinLb.setText("+" + reward.ToString());
        }
        else
        {
            coinLb.setText("-" + reward.ToString());
        }
        coinLb.Build();
    }
}

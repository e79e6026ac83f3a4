/*
 * Holds one shot's stats, which setData fills from the per-bullet tables in StaticLOLDefends for a
 * given tower level.
 */
using UnityEngine;

public class ProfileBullet : MonoBehaviour {
    public float speed;
    public int dame;
    public int rateSlow;
    public int percentSlow;
    public float timeSlow;
    public int rateStun;
    public float timeStun;
    public int rateIce;
    public float timeIce;
    public int idBullet;
    public bool isCrit;
    // Use this for initialization
    void Start()
    {
    }
    public void setData(int levelOfTower, float percenDame,bool isCrit)
    {
        // get spped
        speed = StaticLOLDefends.listBulletData[idBullet].speedArray[levelOfTower - 1];

        //get dame
        int tempdameTower = StaticLOLDefends.listBulletData[idBullet].dameArray[levelOfTower - 1];
        // levelOfTower is 1-based, so level 1 reads index 0. percenDame is a fraction, while the
        // item and skill percents are divided by 100; each term is cut to an int. Example: base
        // 100, percenDame 0.2, item dame 5, item percent 10 and skill 20 give 100 + 20 + 5 + 10 +
        // 20 = 155.
        dame = tempdameTower + (int)(tempdameTower * percenDame) + (StaticLOLDefends.itemInforAddProfile.dame) + (int)((float)tempdameTower * StaticLOLDefends.itemInforAddProfile.percentDame / 100) + (int)((float)tempdameTower * StaticLOLDefends.dameSkill / 100);
        if (isCrit)
        {
            // A crit adds half of the already summed damage, truncated: 155 becomes 155 + 77 =
            // 232.
            dame += (int)(dame * 0.5f);
            this.isCrit = true;
        }
        else
        {
            this.isCrit = false;
        }

        // get slow
        rateSlow = StaticLOLDefends.listBulletData[idBullet].rateSlowArray[levelOfTower - 1];
        percentSlow = StaticLOLDefends.listBulletData[idBullet].percentSlowArray[levelOfTower - 1];
        timeSlow = StaticLOLDefends.listBulletData[idBullet].timeSlowArray[levelOfTower - 1];

        // get stun
        rateStun = StaticLOLDefends.listBulletData[idBullet].rateStunArray[levelOfTower - 1];
        timeStun = StaticLOLDefends.listBulletData[idBullet].timeStunArray[levelOfTower - 1];

        // get ice
        rateIce = StaticLOLDefends.listBulletData[idBullet].rateIceArray[levelOfTower - 1];
        timeIce = StaticLOLDefends.listBulletData[idBullet].timeIceArray[levelOfTower - 1];
    }
}

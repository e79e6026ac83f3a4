/*
 * In-game skill button that spends one stored item per use, starts a 15-second timer and applies
 * the item's speed or damage boost to shared static state, or sets the hurt flag for item 13.
 * Counts live in StaticLOLDefends.listItemCount, indexed by idSkill, and are saved to PlayerPrefs
 * as one semicolon-joined string after each use. During the tutorial (isHelped false) only item 13
 * responds: it gets press feedback at step 15 and is used on release at step 17. Update runs the
 * cooldown, its labels and the click lock only for ids 10 to 12.
 */
using UnityEngine;
using EvmeTo;

public class ButtonSkillInMenu : MonoBehaviour
{

    public int idSkill;
    public LabelGui countSkill;
    public LabelGui timeSkill;
    public GameObject countDown;
    private SpriteRenderer countDownSpriteRenderer;
    private Sprite countDownSprite;
    public Texture2D texture;
    /// <summary>
    /// Seconds left on the cooldown, scaled by game speed; -1 means idle.
    /// </summary>
    private float timeCount;
    // Use this for initialization
    bool isClick;
    void Start()
    {
        isClick = true;
        timeCount = -1;
        // timeSkill is optional, but when it is set countDown must be set too, because its
        // renderer is fetched here and used by ViewCountDown.
        if (timeSkill)
        {
            timeSkill.gameObject.SetActive(false);
            countDownSpriteRenderer = countDown.GetComponent<SpriteRenderer>();
        }
        countSkill.setText(StaticLOLDefends.listItemCount[idSkill].ToString());
        countSkill.Build();
    }

    // Update is called once per frame
    void Update()
    {
        // Only items 10, 11 and 12 have a timed cooldown; other ids keep isClick true from Start.
        if ((idSkill == 10) || (idSkill == 11) || (idSkill == 12))
        {
            if (timeCount >= 0)
            {
                timeSkill.gameObject.SetActive(true);
                // Blocks OnMouseUp from using this item again until the timer runs out.
                isClick = false;
                // Scaling by gameSpeed makes the 15 seconds pass twice as fast at double speed.
                timeCount -= Time.deltaTime * StaticLOLDefends.gameSpeed;
                if (timeCount < 0)
                {
                    timeSkill.setText("0");
                }
                else
                {
                    timeSkill.setText(((int)timeCount).ToString());
                }
                ViewCountDown(timeCount);
                timeSkill.Build();
            }
            else
            {
                timeCount = -1;
                timeSkill.gameObject.SetActive(false);
                isClick = true;
            }
        }
    }
    void OnMouseDown()
    {
        if (StaticLOLDefends.isSound)
        {
            SoundPool.instance.GetObjectForType("Click", false, true);
        }

        if (StaticLOLDefends.isHelped)
        {
            if (isClick)
                this.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        }
        else
        {
            // During the tutorial only item 13 gets press feedback, and only at step 15.
            if ((StaticLOLDefends.countIdHelp == 15) && (idSkill == 13))
            {
                this.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
            }
        }
    }
    void OnMouseUp()
    {
        if (StaticLOLDefends.isHelped)
        {
            // Needs an idle cooldown and at least one item in stock.
            if ((isClick) && (StaticLOLDefends.listItemCount[idSkill] > 0))
            {
                // Effects are indexed from 0, so item 10 maps to effect 0 and item 13 to effect 3.
                GamePlayController.intance.SetViewEffect(idSkill - 10);
                timeCount = 15;
                this.transform.localScale = new Vector3(1f, 1f, 1f);
                StaticLOLDefends.listItemCount[idSkill] -= 1;
                countSkill.setText(StaticLOLDefends.listItemCount[idSkill].ToString());
                countSkill.Build();
                SaveItemCount();
                SetData();
            }
        }
        else
        {
            // Tutorial step 17 lets item 13 be used once without the stock check, then moves the
            // tutorial to step 18.
            if ((StaticLOLDefends.countIdHelp == 17) && (idSkill == 13))
            {
                GamePlayController.intance.SetViewEffect(idSkill - 10);
                timeCount = 15;
                this.transform.localScale = new Vector3(1f, 1f, 1f);
                StaticLOLDefends.listItemCount[idSkill] -= 1;
                countSkill.setText(StaticLOLDefends.listItemCount[idSkill].ToString());
                countSkill.Build();
                SaveItemCount();
                SetData();
                StaticLOLDefends.countIdHelp = 18;
            }
        }
    }
    /// <summary>
    /// Applies the used item's boost: its speed or damage value replaces the current one only when
    /// larger, and that boost's 15-second counter restarts; a weaker item leaves the active boost
    /// untouched. Item 13 only sets isHurt.
    /// </summary>
    void SetData()
    {
        if (idSkill != 13)
        {
            if (StaticLOLDefends.speedSkill < StaticLOLDefends.listItemInfor[idSkill].speed)
            {
                StaticLOLDefends.speedSkill = StaticLOLDefends.listItemInfor[idSkill].speed;
                StaticLOLDefends.countSpeedSkill = 15;
            }

            if (StaticLOLDefends.dameSkill < StaticLOLDefends.listItemInfor[idSkill].dame)
            {
                StaticLOLDefends.dameSkill = StaticLOLDefends.listItemInfor[idSkill].dame;
                StaticLOLDefends.countDameSkill = 15;
            }
        }
        else
        {
            StaticLOLDefends.isHurt = true;
        }
    }

    /// <summary>
    /// Writes every count followed by ';', so counts 2, 0 and 5 become "2;0;5;".
    /// </summary>
    void SaveItemCount()
    {
        string temp = string.Empty;

        foreach (int count in StaticLOLDefends.listItemCount)
        {
            temp += count + ";";
        }

        SaveItemCount(temp);
    }

    void SaveItemCount(string strItemCount)
    {
        // The key is deleted and rewritten, then PlayerPrefs.Save writes it to disk.
        PlayerPrefs.DeleteKey("LOLDefendsItemCount_BRARETO");
        PlayerPrefs.SetString("LOLDefendsItemCount_BRARETO", strItemCount);
        PlayerPrefs.Save();
    }

    void ViewCountDown(float timeLeft)
    {
        // Height scales linearly with time left: 15 s gives 76, 7.5 s gives 38, and anything at or
        // below 0 gives 0.
        float height = (timeLeft / 15) * 76;
        if (height < 0)
        {
            height = 0;
        }
        // Pivot at the bottom centre, so the bar shrinks downward from the top. The last frame's
        // sprite is destroyed as the new one replaces it.
        if (countDownSprite)
            Destroy(countDownSprite);
        // The rect is in texture pixels, with width fixed at 71.
        countDownSprite = Sprite.Create(texture, new Rect(0, 0, 71, height), new Vector2(0.5f, 0));
        countDownSpriteRenderer.sprite = countDownSprite;
    }
}

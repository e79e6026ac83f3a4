/*
 * In-game HUD that owns the coin, turn, timer and heart labels and drives the tutorial hand. Each
 * frame while statusCurent is 0 and isStart is set, UpdateTimeAll pays passive income and advances
 * and redraws the level timer. The tutorial branch reads countIdHelp, which the buttons move
 * forward, to place the hand and pause or resume play. Step 18 ends the tutorial and saves
 * isHelped. Other scripts reach it through the static intance set in Start.
 */
using UnityEngine;
using EvmeTo;

public class MenuGamePlay : MonoBehaviour
{
    private float startTime;
    private float endTime;
    public static MenuGamePlay intance;
    public LabelGui coinAll;
    public LabelGui turn;
    public LabelGui timeOut;
    public LabelGui heartLabelGui;
    public Transform heartObject;
    public GameObject[] listItem;
    private SpriteRenderer[] listSpriteRenderer;
    public GameObject[] listObject;
    public GameObject hand;

    // Use this for initialization
    void Start()
    {
        intance = this;
        // listItem and listObject must hold at least as many entries as itemSelectted.
        for (int i = 0; i < StaticLOLDefends.itemSelectted.Count; i++)
        {
            // Board sprites are numbered at twice the item id, so item 3 loads "Board/6".
            listItem[i].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Images/Menu/SelectMap/Icon/Item/Board/" + StaticLOLDefends.itemSelectted[i] * 2);
            listObject[i].SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (StaticLOLDefends.statusCurent == 0)
        {
            if (StaticLOLDefends.isStart)
            {
                UpdateTimeAll();
                // Each step reapplies its hand position every frame until a button moves
                // countIdHelp on. UpdateTimeAll returns early while isPause is set, so income and
                // the timer stop during paused steps.
                if (!StaticLOLDefends.isHelped)
                {
                    if (StaticLOLDefends.countIdHelp == 11)
                    {
                        // Step 11 pauses play, step 16 resumes it, and step 17 pauses it again.
                        StaticLOLDefends.isPause = true;
                        hand.SetActive(true);
                        hand.transform.localPosition = new Vector3(2.02f, -4.63f, 0);
                    }
                    else if (StaticLOLDefends.countIdHelp == 12)
                    {
                        hand.transform.localPosition = new Vector3(2.02f, -3.6f, 0);
                    }
                    else if (StaticLOLDefends.countIdHelp == 13)
                    {
                        hand.transform.localPosition = new Vector3(2.02f, -4.63f, 0);
                    }
                    else if (StaticLOLDefends.countIdHelp == 14)
                    {
                        hand.transform.localPosition = new Vector3(2.02f, -3.85f, 0);
                    }
                    else if (StaticLOLDefends.countIdHelp == 15)
                    {
                        hand.transform.localPosition = new Vector3(1.34f, -4.63f, 0);
                    }
                    else if (StaticLOLDefends.countIdHelp == 16)
                    {
                        StaticLOLDefends.isPause = false;
                        hand.SetActive(false);
                    }
                    else if (StaticLOLDefends.countIdHelp == 17)
                    {
                        StaticLOLDefends.isPause = true;
                        hand.SetActive(true);                        
                        hand.transform.localPosition = new Vector3(9.55f, -6.7f, 0);
                    }
                    else if (StaticLOLDefends.countIdHelp == 18)
                    {
                        // Only step 18, set by the skill button after its step-17 use, completes
                        // the tutorial.
                        StaticLOLDefends.isHelped = true;
                        StaticLOLDefends.isPause = false;
                        hand.SetActive(false);
                        SaveHelp();
                    }
                }
            }
        }
    }
    void SaveHelp()
    {
        // Stored as the bool's string, "True" or "False".
        PlayerPrefs.SetString("LOLDefendsIsHelped_BRARETO", StaticLOLDefends.isHelped.ToString());
        PlayerPrefs.Save();
    }
    public void UpdateCoinAll()
    {
        coinAll.setText(StaticLOLDefends.money.ToString());
        coinAll.Build();
    }
    public void UpdateTurn(int counTurn)
    {
        string strAllTurn = string.Empty;
        // Both numbers are zero-padded to two digits, so turn 3 of 12 shows "03/ 12".
        if (StaticLOLDefends.allCountView < 10)
        {
            strAllTurn = "0" + StaticLOLDefends.allCountView;
        }
        else
        {
            strAllTurn = StaticLOLDefends.allCountView.ToString();
        }

        string strCountTurn = string.Empty;
        if (counTurn < 10)
        {
            strCountTurn = "0" + counTurn;
        }
        else
        {
            strCountTurn = counTurn.ToString();
        }

        string turnStr = strCountTurn + "/ " + strAllTurn;
        turn.setText(turnStr);
        turn.Build();
    }
    /// <summary>
    /// endTime accumulates scaled time. The frame after it reaches one second pays secondsGood
    /// coins and resets it to zero, so income arrives about once per scaled second and time past
    /// the second is dropped.
    /// </summary>
    void UpdateTimeAll()
    {
        if (!StaticLOLDefends.isPause)
        {
            if ((endTime - startTime) < 1)
            {
                endTime += Time.deltaTime * StaticLOLDefends.gameSpeed;
            }
            else
            {
                StaticLOLDefends.money += StaticLOLDefends.itemInforAddProfile.secondsGood;
                UpdateCoinAll();
                endTime = startTime = 0;
            }
            // When timeStart is above 0, timeLeft counts down and sets statusCurent to 2 once it
            // runs out; otherwise it counts up as elapsed time.
            if (StaticLOLDefends.timeStart > 0)
            {
                if (StaticLOLDefends.timeLeft > 0)
                {
                    StaticLOLDefends.timeLeft -= Time.deltaTime * StaticLOLDefends.gameSpeed;
                }
                else
                {
                    StaticLOLDefends.statusCurent = 2;
                }

            }
            else
            {
                StaticLOLDefends.timeLeft += Time.deltaTime * StaticLOLDefends.gameSpeed;
            }
            // For example, 125.7 seconds shows "02:05"; negative values leave the label unchanged.
            if (StaticLOLDefends.timeLeft >= 0)
            {
                int minute = (int)(StaticLOLDefends.timeLeft / 60);
                int second = (int)(StaticLOLDefends.timeLeft % 60);
                string strMinute = string.Empty;
                if (minute < 10)
                {
                    strMinute = "0" + minute;
                }
                else
                {
                    strMinute = minute.ToString();
                }
                string strSecond = string.Empty;
                if (second < 10)
                {
                    strSecond = "0" + second;
                }
                else
                {
                    strSecond = second.ToString();
                }
                string strTime = strMinute + ":" + strSecond;
                timeOut.setText(strTime);
                timeOut.Build();
            }
            // timeResut counts all unpaused scaled time, whichever way timeLeft runs.
            StaticLOLDefends.timeResut += Time.deltaTime * StaticLOLDefends.gameSpeed;
        }
    }
    public void SetHeartPos(Vector2 pos)
    {
        heartObject.localPosition = pos;
    }
    public void updateHeart()
    {
        heartLabelGui.setText(StaticLOLDefends.heart.ToString());
        heartLabelGui.Build();
    }
}

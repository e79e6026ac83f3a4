/*
 * Start-of-level countdown: isStart stays false until EndCountDown hides and parks the object,
 * refreshes the coin, heart and turn labels, creates the hero buy buttons and sets isStart.
 */
using UnityEngine;

public class CountDownController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        StaticLOLDefends.isStart = false;
    }

    void EndCountDown()
    {
        gameObject.SetActive(false);
        transform.localPosition = new Vector3(19.47f, 3.13f, -9);
        MenuGamePlay.intance.UpdateCoinAll();
        MenuGamePlay.intance.updateHeart();
        StaticLOLDefends.isStart = true;
        BuyButton.instance.CreateButtonOneHero();
        MenuGamePlay.intance.UpdateTurn(1);
    }
}

/*
 * Acts as the hub of the menu scene. Start loads saved progress from PlayerPrefs and hero, item
 * and dialog definitions from XML into the static lists of StaticLOLDefends, and only then
 * publishes itself through intance for the buttons to call. It shows one top-level panel at a
 * time, with the shop, the dialog and a first-offer panel laid over it, and Update uses the flags
 * for these to decide what Escape closes. Lists are saved as strings in which each number is
 * followed by a semicolon. Payment callbacks only raise a flag, and Update then grants the reward
 * and saves it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Text;
using UnityEngine.UI;
using static BridgePaymentWinphone;


public class MenuController : MonoBehaviour, IBridgePaymentUnityListener
{
    /// <summary>
    /// The menu buttons reach this controller through this field. It is still null until Start has
    /// finished every read step.
    /// </summary>
    public static MenuController intance;
    /// <summary>
    /// These are the top-level panels. Start gets SelectMap from entry 2 and ShopController from
    /// entry 3, and the shop entry is shown over the current panel, not instead of it.
    /// </summary>
    public GameObject[] member;
    /// <summary>
    /// This is the tutorial pointer, which SetPositionHand moves every frame.
    /// </summary>
    public GameObject hand;
    public GameObject inAppPurchase;
    public GameObject dialog;
    ShopController shopController;
    InAppPurchaseController inAppPurchaseController;
    SelectMap selectMap;
    NoticeController noticeController;

    public int idItem;
    /// <summary>
    /// This holds the last id given to ViewDialog and is not cleared by HideDialog.
    /// ButtonNoticeController and HideShop read it after the dialog has closed.
    /// </summary>
    public int idDialog;
    public int idHeroSelect;
    public int idItemSelect;

    public TextAsset heroInfor;
    public TextAsset itemInforXml;
    public TextAsset dialogXml;

    /// <summary>
    /// This is the panel last chosen by SetInvisibleMember. Escape navigation and the tutorial
    /// hand's visibility depend on it.
    /// </summary>
    private int curentIdView = 0;
    /// <summary>
    /// The value is 0 after SetViewMemberSelectMap(0) and 1 after ViewPickCharacter. Escape from 1
    /// returns to 0, and Escape from 0 leaves for panel 1.
    /// </summary>
    private int idViewPick;

    /// <summary>
    /// Update checks these flags so that Escape closes an overlay before it navigates between
    /// panels.
    /// </summary>
    private bool isViewShop = false;
    private bool isViewInAppPurchase = false;
    private bool isViewDialog = false;

    
    public GameObject itemFirst;
    /// <summary>
    /// This is true while itemFirst is shown, and Escape closes that panel before anything else.
    /// </summary>
    private bool isViewItemFirst = false;
    private AudioSource audioSource;
    private void Awake()
    {   
        
    }

    /// <summary>
    /// The payment callbacks set this, and Update clears it after it has added the diamonds.
    /// </summary>
    private bool isSuccesPay = false;
    /// <summary>
    /// This is loaded from PlayerPrefs. Once it is true, later payments give only diamonds and not
    /// the one-time hero and item reward.
    /// </summary>
    private bool isUpdateRewardPay = false;
    /// <summary>
    /// The value argument is ignored. The callback only raises the flag, and the reward is applied
    /// on the next Update.
    /// </summary>
    void BT_PaymentSuccess(int value)
    {
        isSuccesPay = true;
    }

	void Start ()
    {
        Screen.SetResolution(1280, 800, true);
        // ReadHelp must run first. When its key is missing it deletes all PlayerPrefs, and the
        // reads after it then find empty keys and fall back to their defaults.
        ReadHelp();
        // GetInt returns 0 when the key is absent.
        StaticLOLDefends.mapUnlock = PlayerPrefs.GetInt("LOLDefendsMapUnlock_BRARETO");
        ReadUnLockHero();
        // Item counts are loaded before the tutorial branch below writes to index 13. When nothing
        // is saved, ReadItemCount creates exactly 14 entries, indexes 0 to 13.
        ReadItemCount();
        ReadStar();
        ReadSelectHero();
        ReadSelectItem();
        ReadCoin();
        ReadSound();
        ReadMusic();
        // Each of these three parses its XML only while the target list is still empty, so the
        // definitions are read once even if the scene loads again.
        ReadHeroInfor();
        ReadItemInfor();
        ReadDialog();
        ReadFirstTime();
        ReadUpdatePay();
        shopController = member[3].GetComponent<ShopController>();
        inAppPurchaseController = inAppPurchase.GetComponent<InAppPurchaseController>();
        selectMap = member[2].GetComponent<SelectMap>();
        noticeController = dialog.GetComponent<NoticeController>();
        intance = this;
        if (StaticLOLDefends.isHelped)
        {
            hand.SetActive(false);
            
        }
        else
        {
            // During the tutorial, item 13 gets a count of 1. This happens in memory only, and
            // this method does not save it.
            StaticLOLDefends.listItemCount[13] = 1;
        }
        
        if (!StaticLOLDefends.isFromGamePlay)
        {
            SetInvisibleMember(0);
        }
        else
        {
            SetInvisibleMember(2);
            // Returning from gameplay opens panel 2 at the small map for the current level, found
            // by integer division. For example, levelCurent 20 gives 20 / 9 = 2.
            SetViewMapSmall(StaticLOLDefends.levelCurent / 9);
            
        }
        audioSource = gameObject.GetComponent<AudioSource>();
        // Background music starts only when sound is enabled.
        if (StaticLOLDefends.isSound)
        {
            audioSource.Play();
        }
        isViewShop = false;
	}

    public void SetInvisibleMember(int id)
    {
        #region test

        // The shop calls this with false as the second argument and HideShop calls it with true,
        // so switching panels restores the state that HideShop sets.
        BridgeHelper.setAdVisibility(true, true);


        #endregion

        // Every panel is hidden before the chosen one is shown, so exactly one entry of member
        // stays active.
        foreach (GameObject go in member)
        {
            go.SetActive(false);
        }
        curentIdView = id;
        member[id].SetActive(true);
        
        // Random.Range(0, 100) for ints gives 0 to 99, so "<= 50" matches 51 of the 100 values and
        // shows the first-offer panel about 51% of the time. The check on panel 2 below, with "<=
        // 30", matches about 31%. Both run only after the tutorial and while isFirstTime is false,
        // which means before the payment reward has been granted.
        if (id == 1 && StaticLOLDefends.isHelped && !StaticLOLDefends.isFirstTime)
        {
            int random = UnityEngine.Random.Range(0, 100);
            if (random <= 50)
            {
                ViewFirst(true);
            }
        }
        if (id == 2 && StaticLOLDefends.isHelped && !StaticLOLDefends.isFirstTime)
        {
            int random = UnityEngine.Random.Range(0, 100);
            if (random <= 30)
            {
                ViewFirst(true);
            }
        }
        
    }
    public void SetViewMapSmall(int id)
    {
        selectMap.SelectMapSmall(id);
        // After the small map changes, the select-map panel goes back to sub-view 0.
        SetViewMemberSelectMap(0);
    }
    public void SetViewMemberSelectMap(int id)
    {
        // idViewPick is recorded so that Escape knows which sub-view to step back from.
        idViewPick = id;
        selectMap.SetInvisibleMember(id);
        
    }
    public void SetPosEffectUnlockMap(Vector3 pos)
    {
        selectMap.SetPosEffectUnlockMap(pos);
    }
    public void InVisibleEffectUnlockMap()
    {
        selectMap.InVisibleEffectUnlockMap();
    }

    public void ViewPickCharacter()
    {
        idViewPick = 1;
        selectMap.SelectHeroItem();
        
    }

    public void SetMemberBoardPick(int id)
    {
        selectMap.SetMemberBoardPick(id);
    }
    /// <summary>
    /// The shop opens on top of the current panel, and curentIdView does not change. Escape then
    /// closes it through isViewShop, and the panel underneath stays as it was.
    /// </summary>
    public void ViewShop()
    {
        #region test

        BridgeHelper.setAdVisibility(true, false);


        #endregion
        member[3].SetActive(true);
        isViewShop = true;
    }
    public void HideShop()
    {
        #region test

        BridgeHelper.setAdVisibility(true, true);
        #endregion


        // idDialog still holds the dialog that opened the shop. LOCKHERO and LOCKITEM refresh the
        // hero or item board so purchases made in the shop show up.
        if (idDialog == (int)StaticLOLDefends.IdDialog.LOCKHERO)     
        {
            listBoardHero.intance.setIcon();
            ItemListBoard.intance.resetView();
            ItemListBoard.intance.setIcon(0, StaticLOLDefends.characterSelected);
        }
        else if (idDialog == (int)StaticLOLDefends.IdDialog.LOCKITEM)
        {
            ListBoardItem.intance.setIcon();
            ItemListBoard.intance.resetView();
            ItemListBoard.intance.setIcon(1, StaticLOLDefends.itemSelectted);
        }
        member[3].SetActive(false);
        isViewShop = false;
    }

    /// <summary>
    /// This opens dialog 8. Its confirm button in ButtonNoticeController starts the payment.
    /// </summary>
    public void ViewInApp()
    {
        ViewDialog(8);
    }
    /// <summary>
    /// This is the listener callback for a payment. Like BT_PaymentSuccess, it only raises the flag
    /// for Update.
    /// </summary>
    public void SuccesPayment(int value)
    {
        isSuccesPay = true;
    }
    public void HideInApp()
    {
       
    }
    

    public void updateUnlockHero()
    {
        shopController.updateUnLockHero();
    }

    public void updateIconViewHeroShop(int id)
    {
        shopController.updateViewHerro(id);
    }
    public void updateHighLightHero(Vector3 pos)
    {
        shopController.updateHighLightHero(pos);
    }
    public void updateUnlockItem()
    {
        shopController.updateUnLockItem();
    }
    public void updateViewItemShop(int id)
    {
        shopController.updateViewItem(id);
        // idItem remembers the last item shown in the shop.
        idItem = id;
    }
    public void updateHighLightItem(Vector3 pos)
    {
        shopController.updateHighLightItem(pos);
    }
    /// <summary>
    /// When isOther is true, idOther picks which hero or item the tab focuses. The coin display is
    /// refreshed after every tab switch.
    /// </summary>
    public void updateTabShop(int id ,bool isOther=false,int idOther=0)
    {
        shopController.setViewTab(id, isOther, idOther);
        updateCoin();
    }
    public void updateCoin()
    {
        shopController.updateCoin();
        // The shop and the in-app panel both show the diamond total, so both are updated together.
        inAppPurchaseController.UpdateCoin();
    }

    public void ViewDialog(int id)
    {
        // idDialog is stored before setData because the dialog's buttons read it. The id is also
        // the position of the entry in listDialog.
        idDialog = id;
        isViewDialog = true;
        dialog.SetActive(true);
        noticeController.setData(id);
    }
    public void HideDialog()
    {
        isViewDialog = false;
        dialog.SetActive(false);
    }
    public void ViewFirst(bool  flag)
    {
        isViewItemFirst = flag;
        itemFirst.SetActive(flag);
    }

    

    /// <summary>
    /// Every child of the XML root must carry the Name, Dame, Speed and Ability attributes, plus a
    /// Cost that holds an integer. A missing attribute throws NullReferenceException, and a Cost
    /// that is not a number throws FormatException.
    /// </summary>
    void ReadHeroInfor()
    {
        if (StaticLOLDefends.listHeroInfor.Count == 0)
        {
            StaticLOLDefends.listHeroInfor = new List<HeroInfor>();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(heroInfor.text);
            XmlNodeList nodeList = xmlDoc.DocumentElement.ChildNodes;

            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlAttributeCollection attribute = nodeList[i].Attributes;
                string name = attribute["Name"].Value;
                string damage = attribute["Dame"].Value;
                string speed = attribute["Speed"].Value;
                string ability = attribute["Ability"].Value;
                int cost = int.Parse(attribute["Cost"].Value);

                HeroInfor heroInfor = new HeroInfor(name, damage, speed, ability, cost);
                StaticLOLDefends.listHeroInfor.Add(heroInfor);
                
            }
        }

    }
    void ReadItemInfor()
    {
        if (StaticLOLDefends.listItemInfor.Count == 0)
        {
            StaticLOLDefends.listItemInfor = new List<ItemInfor>();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(itemInforXml.text);
            XmlNodeList nodeList = xmlDoc.DocumentElement.ChildNodes;

            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlAttributeCollection attribute = nodeList[i].Attributes;
                string name = attribute["name"].Value;
                int cost = int.Parse(attribute["cost"].Value);
                int max = int.Parse(attribute["max"].Value);
                int dame = int.Parse(attribute["dame"].Value);
                // Speed is parsed with the invariant culture, so "1.5" reads the same on a device
                // whose locale uses a decimal comma.
                float speed = float.Parse(attribute["speed"].Value, System.Globalization.CultureInfo.InvariantCulture);
                int crit = int.Parse(attribute["crit"].Value);
                int blood = int.Parse(attribute["blood"].Value);
                int startGood = int.Parse(attribute["startGood"].Value);
                int extirpateGood = int.Parse(attribute["extirpateGood"].Value);
                int secondsGood = int.Parse(attribute["secondsGood"].Value);
                int percentDame = int.Parse(attribute["percentDame"].Value);
                string describe = attribute["describe"].Value;
                ItemInfor itemInfor = new ItemInfor(name, cost, max, dame, speed, crit, blood, startGood, extirpateGood, secondsGood, percentDame, describe);
                StaticLOLDefends.listItemInfor.Add(itemInfor);

            }
        }
    }
    /// <summary>
    /// NoticeController.setData looks up dialogs by their position in this list, so the order of
    /// the XML nodes decides which entry a ViewDialog id shows. The id attribute is only stored on
    /// the entry.
    /// </summary>
    void ReadDialog()
    {
        if (StaticLOLDefends.listDialog.Count == 0)
        {
            StaticLOLDefends.listDialog = new List<Dialog>();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(dialogXml.text);
            XmlNodeList nodeList = xmlDoc.DocumentElement.ChildNodes;

            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlAttributeCollection attribute = nodeList[i].Attributes;
                int id = int.Parse(attribute["id"].Value);
                string title = attribute["title"].Value;
                string notice = attribute["notice"].Value;
                Dialog dialog = new Dialog(id, title, notice);
                StaticLOLDefends.listDialog.Add(dialog);
            }
        }
    }

    void ReadUnLockHero()
    {

        StaticLOLDefends.listHeroUnlock.Clear();
        // The string is saved as "n;n;...;", with a semicolon after every number.
        string strUnlock = PlayerPrefs.GetString("LOLDefendsHerroUnlock_BRARETO");
        if (!strUnlock.Equals(string.Empty))
        {
            string[] strArray = strUnlock.Split(';');
            // Stopping at Length - 1 skips the empty piece after the final semicolon. For example,
            // "0;1;" splits into "0", "1" and "", and this adds 0 and 1.
            for (int i = 0; i < strArray.Length - 1; i++)
            {
                StaticLOLDefends.listHeroUnlock.Add(int.Parse(strArray[i]));
            }
        }
    }
    /// <summary>
    /// Each save method deletes the key, writes the new value, and calls PlayerPrefs.Save to write
    /// it to storage straight away.
    /// </summary>
    public void SaveUnLockHero(string strUnlock)
    {
        PlayerPrefs.DeleteKey("LOLDefendsHerroUnlock_BRARETO");
        PlayerPrefs.SetString("LOLDefendsHerroUnlock_BRARETO", strUnlock);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// This adds heroes 2, 3 and 4 to the unlocked list, refreshes each of their shop icons and
    /// then the whole unlock view, and saves the list.
    /// </summary>
    void RewardUnLockHero()
    {
        StaticLOLDefends.listHeroUnlock.Add(2);
        updateIconViewHeroShop(2);
        StaticLOLDefends.listHeroUnlock.Add(3);
        updateIconViewHeroShop(3);
        StaticLOLDefends.listHeroUnlock.Add(4);
        updateIconViewHeroShop(4);
        updateUnlockHero();
        saveUnLockHero();
    }
    void RewardItemOne(int idItem) 
    {
        // Each call adds 5 to one item's count, for example taking it from 0 to 5, and redraws
        // that item in the shop.
        StaticLOLDefends.listItemCount[idItem] += 5;
        intance.updateViewItemShop(idItem);
    }

    /// <summary>
    /// This builds the same format that ReadItemCount parses. With 14 counts the string holds 14
    /// numbers, each followed by a semicolon.
    /// </summary>
    void SaveRewardItem()
    {
        string strItemCount = string.Empty;
        foreach (int count in StaticLOLDefends.listItemCount)
        {
            strItemCount += count + ";";
        }
        intance.SaveItemCount(strItemCount);
    }
    void saveUnLockHero()
    {
        string strUnlock = string.Empty;
        foreach (int unlock in StaticLOLDefends.listHeroUnlock)
        {
            strUnlock += unlock + ";";
        }
        SaveUnLockHero(strUnlock);
    }

    void ReadItemCount()
    {
        StaticLOLDefends.listItemCount.Clear();
        string strItemCount = PlayerPrefs.GetString("LOLDefendsItemCount_BRARETO");
        // With no saved counts the list starts as 14 zeros, one for each item index from 0 to 13.
        if (strItemCount.Equals(string.Empty))
        {
            if (StaticLOLDefends.listItemCount.Count == 0)
            {
                for (int i = 0; i < 14; i++)
                {
      
                    StaticLOLDefends.listItemCount.Add(0);
                }
            }
        }
        else
        {
            string[] strArray = strItemCount.Split(';');
            for (int i = 0; i < strArray.Length - 1; i++)
            {
                StaticLOLDefends.listItemCount.Add(int.Parse(strArray[i]));
            }
        }
    }
    public void SaveItemCount(string strItemCount)
    {
        PlayerPrefs.DeleteKey("LOLDefendsItemCount_BRARETO");
        PlayerPrefs.SetString("LOLDefendsItemCount_BRARETO", strItemCount);
        PlayerPrefs.Save();
    }
   
    void ReadStar()
    {
        string strStar = PlayerPrefs.GetString("LOLDefendsStar_BRARETO");
        // When nothing is saved, 50 zeros are added, but only if the list is empty. Unlike the
        // other reads, it keeps any stars already in memory.
        if (strStar.Equals(string.Empty))
        {
            if (StaticLOLDefends.listStar.Count == 0)
            {
                for (int i = 0; i < 50; i++)
                {

                    StaticLOLDefends.listStar.Add(0);
                }
            }
        }
        else
        {
            StaticLOLDefends.listStar.Clear();
            string[] strArray = strStar.Split(';');
            for (int i = 0; i < strArray.Length - 1; i++)
            {
                StaticLOLDefends.listStar.Add(int.Parse(strArray[i]));
            }
        }
    }
    public void SaveStar(string strStar)
    {
        PlayerPrefs.DeleteKey("LOLDefendsStar_BRARETO");
        PlayerPrefs.SetString("LOLDefendsStar_BRARETO", strStar);
        PlayerPrefs.Save();
    }

    public void ReadSelectHero()
    {
        
        StaticLOLDefends.characterSelected.Clear();
        string strSelect = PlayerPrefs.GetString("LOLDefendsSelectHero_BRARETO");
        // An empty key leaves the selection empty. Otherwise each number followed by a semicolon
        // is added in order.
        if (!strSelect.Equals(string.Empty))
        {
            StaticLOLDefends.characterSelected.Clear();
            string[] strArray = strSelect.Split(';');
            for (int i = 0; i < strArray.Length - 1; i++)
            {
                StaticLOLDefends.characterSelected.Add(int.Parse(strArray[i]));
            }
        }
    }
    public void SaveSelectHero(string selectedHero)
    {
        PlayerPrefs.DeleteKey("LOLDefendsSelectHero_BRARETO");
        PlayerPrefs.SetString("LOLDefendsSelectHero_BRARETO", selectedHero);
        PlayerPrefs.Save();
    }

    public void ReadSelectItem()
    {
        StaticLOLDefends.itemSelectted.Clear();
        string strSelect = PlayerPrefs.GetString("LOLDefendsSelectItem_BRARETO");
        if (!strSelect.Equals(string.Empty))
        {
            string[] strArray = strSelect.Split(';');
            for (int i = 0; i < strArray.Length - 1; i++)
            {
                StaticLOLDefends.itemSelectted.Add(int.Parse(strArray[i]));
            }
        }
    }
    public void SaveSelectItem(string selectedItem)
    {
        PlayerPrefs.DeleteKey("LOLDefendsSelectItem_BRARETO");
        PlayerPrefs.SetString("LOLDefendsSelectItem_BRARETO", selectedItem);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// A stored value of 0 is treated the same as no value, so the total becomes 100 diamonds and
    /// is saved.
    /// </summary>
    public void ReadCoin()
    {
        int coin = PlayerPrefs.GetInt("LOLDefendsDiamon_BRARETO");
        if (coin == 0)
        {
            StaticLOLDefends.diamon = 100;
            SaveDiamon();
        }
        else 
        {
            StaticLOLDefends.diamon = coin;
        }
    }
    public void SaveDiamon()
    {
        PlayerPrefs.DeleteKey("LOLDefendsDiamon_BRARETO");
        PlayerPrefs.SetInt("LOLDefendsDiamon_BRARETO", StaticLOLDefends.diamon);
        PlayerPrefs.Save();
    }

    void ReadSound()
    {
        string strSelect = PlayerPrefs.GetString("LOLDefendsSound_BRARETO");
        // If no preference is saved, sound is on. A saved value must be text that bool.Parse
        // accepts, such as "True" or "False".
        if (strSelect.Equals(string.Empty))
        {
            StaticLOLDefends.isSound = true;
        }
        else
        {
            StaticLOLDefends.isSound = bool.Parse(strSelect);
        }
    }

    void ReadMusic()
    {
        string strSelect = PlayerPrefs.GetString("LOLDefendsMusic_BRARETO");
        if (strSelect.Equals(string.Empty))
        {
            StaticLOLDefends.isMusic = true;
        }
        else
        {
            StaticLOLDefends.isMusic = bool.Parse(strSelect);
        }
    }

    public void ReadHelp()
    {
        string strSelect = PlayerPrefs.GetString("LOLDefendsIsHelped_BRARETO");
        // If the help flag is missing, this counts as a fresh install. Every saved preference is
        // deleted and the tutorial starts again at step 0.
        if (strSelect != string.Empty)
        {
            StaticLOLDefends.isHelped = bool.Parse(strSelect);
        }
        else
        {
            PlayerPrefs.DeleteAll();
            StaticLOLDefends.isHelped = false;
            StaticLOLDefends.countIdHelp = 0;
        }
    }

    /// <summary>
    /// This runs every frame from Update and does nothing once the tutorial is finished. Each step
    /// from 0 to 10 puts the hand at a fixed world position, step 11 hides it, and higher steps
    /// leave it where it is. Steps 7 and 9 are moved on by the hero and item select buttons.
    /// </summary>
    void SetPositionHand()
    {
        if (!StaticLOLDefends.isHelped)
        {
            // The hand is shown only while panel 1 is current.
            if (curentIdView == 1)
            {
                hand.SetActive(true);
            }
            if (StaticLOLDefends.countIdHelp == 0)
            {
                hand.transform.position = new Vector3(2.1f, -3.65f, 0);
            }
            else if (StaticLOLDefends.countIdHelp == 1)
            {
                hand.transform.position = new Vector3(-0.4f, 1.54f, 0);
            }
            else if (StaticLOLDefends.countIdHelp == 2)
            {
                hand.transform.position = new Vector3(3.5f, 2.9f, 0);
            }
            else if (StaticLOLDefends.countIdHelp == 3)
            {
                hand.transform.position = new Vector3(-3.2f, -3.84f, 0);
            }
            else if (StaticLOLDefends.countIdHelp == 4)
            {
                hand.transform.position = new Vector3(6.08f, 2.9f, 0);
            }
            else if (StaticLOLDefends.countIdHelp == 5)
            {
                hand.transform.position = new Vector3(-1.7f, -2.61f, 0);
            }
            else if (StaticLOLDefends.countIdHelp == 6)
            {
                hand.transform.position = new Vector3(0.52f, -3.76f, 0);
            }
            else if (StaticLOLDefends.countIdHelp == 7)
            {
                hand.transform.position = new Vector3(-1.94f, 0.69f, 0);
            }
            else if (StaticLOLDefends.countIdHelp == 8)
            {
                hand.transform.position = new Vector3(1.92f, 2.06f, 0);
            }
            else if (StaticLOLDefends.countIdHelp == 9)
            {
                hand.transform.position = new Vector3(-2.63f, 0.69f, 0);
            }
            else if (StaticLOLDefends.countIdHelp == 10)
            {
                hand.transform.position = new Vector3(4.8f, -3.3f, 0);
            }
            else if (StaticLOLDefends.countIdHelp == 11)
            {
                hand.SetActive(false);
            }
        }
    }
    /// <summary>
    /// bool.ToString stores "True" or "False", which ReadFirstTime then gives back to bool.Parse.
    /// </summary>
    public void SaveFirstTime(bool isFirsTime)
    {
        PlayerPrefs.DeleteKey("LOLDefendsFirstTime_BRARETO");
        PlayerPrefs.SetString("LOLDefendsFirstTime_BRARETO", isFirsTime.ToString());
        PlayerPrefs.Save();
    }
    void ReadFirstTime()
    {
        string strSelect = PlayerPrefs.GetString("LOLDefendsFirstTime_BRARETO");
        if (strSelect.Equals(string.Empty))
        {
            StaticLOLDefends.isFirstTime = false;
        }
        else
        {
            StaticLOLDefends.isFirstTime = bool.Parse(strSelect);
        }
    }

    private void SaveUpdatePay(bool isFirsTime)
    {
        PlayerPrefs.DeleteKey("LOLDefendsUpdatePay_BRARETO");
        PlayerPrefs.SetString("LOLDefendsUpdatePay_BRARETO", isFirsTime.ToString());
        PlayerPrefs.Save();
    }
    /// <summary>
    /// When nothing is saved, the one-time reward has not yet been given.
    /// </summary>
    void ReadUpdatePay()
    {
        string strSelect = PlayerPrefs.GetString("LOLDefendsUpdatePay_BRARETO");
        if (strSelect.Equals(string.Empty))
        {
            isUpdateRewardPay = false;
        }
        else
        {
            isUpdateRewardPay = bool.Parse(strSelect);
        }
    }
    private void Update()
    {
        // The first successful payment saves the first-time flag, unlocks heroes 2 to 4, adds 5
        // each of items 10, 11 and 12, and marks the one-time reward as given. Every payment adds
        // 1550 diamonds, so a player with 100 ends up with 1650.
        if (isSuccesPay)
        {
            if(!isUpdateRewardPay)
            {
                SaveFirstTime(true);
                StaticLOLDefends.isFirstTime = true;
                RewardUnLockHero();//3 hero
                RewardItemOne(10);
                RewardItemOne(11);
                RewardItemOne(12);
                SaveRewardItem();//luu lai itemcount

                isUpdateRewardPay = true;
                SaveUpdatePay(true);
            }
            
            // The diamonds are saved and then shown in both the shop and the in-app panel before
            // the flag is cleared.
            StaticLOLDefends.diamon += 1550;
            SaveDiamon();
            updateCoin();
            isSuccesPay = false;
        }
        if (StaticLOLDefends.isHelped)
        {
            // Escape closes the top overlay first, in this order: the first-offer panel, the
            // dialog, the in-app panel and then the shop. Only when none of them is open does it
            // step back: panel 0 asks to quit, panel 1 goes to 0, and panel 2 goes from sub-view 1
            // to sub-view 0 or from sub-view 0 to panel 1.
            if (Input.GetKeyDown(KeyCode.Escape) && !StaticLOLDefends.denyBackButton)
            {
                if (!isViewItemFirst)
                {
                    if (!isViewDialog)
                    {
                        if (!isViewInAppPurchase)
                        {
                            if (!isViewShop)
                            {
                                //sure quit app
                                if (curentIdView == 0)
                                {
                                    ViewDialog((int)StaticLOLDefends.IdDialog.QUITAPP);
                                }
                                else if (curentIdView == 1)
                                {
                                    SetInvisibleMember(0);
                                }
                                else if (curentIdView == 2)
                                {
                                    if (idViewPick == 0)
                                    {
                                        SetInvisibleMember(1);
                                    }
                                    else if (idViewPick == 1)
                                    {
                                        SetViewMemberSelectMap(0);
                                    }
                                }
                            }
                            else 
                            {
                                HideShop();
                            }
                        }
                        else 
                        {
                            HideInApp();
                        }
                    }
                    else 
                    {
                       HideDialog();
                    }
                }
                else 
                {
                    ViewFirst(false);
                }
            }
        }
        
        // This is called outside the help check. It returns at once when the tutorial is finished.
        SetPositionHand();
        
    }
}

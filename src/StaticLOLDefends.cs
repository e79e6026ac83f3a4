/*
 * Holds game-wide state in static fields that other components read and write directly: currency,
 * timers, level and result counters, sound and music flags, loaded data lists and the player's
 * selections. Static fields keep their values across scene loads until code changes them.
 * UpdateMoney changes money and refreshes the UI that shows it.
 */
using UnityEngine;
using System.Collections.Generic;

public class StaticLOLDefends{

	/// <summary>
	/// Dialog ids that the menu buttons act on.
	/// </summary>
	public enum IdDialog
	{
		/// <summary>
		/// The values are explicit and skip 3 and 4, so code that casts ints to IdDialog must use
		/// these exact numbers.
		/// </summary>
		NOTENOUGHDIAMON = 0,
		LOCKHERO = 1,
		LOCKITEM = 2,
		NOTENOUGHDIAMONINGAME = 5,
		QUITAPP = 6
	}

	//infor item
	public static ItemInfor itemInforAddProfile;

	public static List<List<Vector2>> listPatch=new List<List<Vector2>>();
	public static List<Turn> listTurn=new List<Turn>();

	public static int money;
	public static float timeLeft;
	public static float timeStart;
	public static int heart;
	public static int countCreateTurnObject;
	public static int levelCurent;
	public static bool isHelped;
	public static int countIdHelp;
	public static int diamon;
	public static int mapUnlock;
	public static bool isStart;
	public static bool isPause;
	/// <summary>
	/// TestMovement multiplies Time.deltaTime by this value, so while it keeps its default of 0,
	/// bullets do not move.
	/// </summary>
	public static float gameSpeed;
	public static int allCountView;
	public static int percentBlood;
	public static bool denyBackButton;
	public static float timeResut;
	public static int moneyResult;
	public static int minionResult;
	public static int bossResult;
	public static int statusCurent;
	public static bool isFromGamePlay;
	public static bool isMusic;
	/// <summary>
	/// EffectSoundMenu.PlayMusic plays nothing unless this is true.
	/// </summary>
	public static bool isSound;
	public static float speedSkill;
	public static int dameSkill;
	public static float countDameSkill;
	public static float countSpeedSkill;
	public static bool isHurt;
    public static bool isFirstTime;



    public static List<CharacterData> listCharacterData=new List<CharacterData>();
	public static List<MonsterData> listMonsterData=new List<MonsterData>();
	public static List<TreeData> listTreeData=new List<TreeData>();
	public static List<BulletData> listBulletData=new List<BulletData>();

	//save
	public static List<HeroInfor> listHeroInfor= new List<HeroInfor> ();
	public static List<ItemInfor> listItemInfor= new List<ItemInfor> ();

	//list id hero selected
	public static List<int> characterSelected=new List<int>();
	public static List<int> itemSelectted=new List<int>();
	public static List<int> listHeroUnlock=new List<int>();
	public static List<int> listItemCount=new List<int>();
	public static List<int> listStar= new List<int>();
	public static List<Dialog> listDialog= new List<Dialog>();

	/// <summary>
	/// A negative addMoney spends, and the total is not clamped. After the update, the method
	/// refreshes the coin display and re-checks the upgrade and buy buttons only while their views
	/// are shown.
	/// </summary>
	public static void UpdateMoney(int addMoney)
	{
		money+= addMoney;
		MenuGamePlay.intance.UpdateCoinAll();
		if (Upgarde.instance.isView) {
			UpgradeButton.instance.CheckStatus ();
		}

		if (BuyButton.instance.isView) {
			BuyButton.instance.CheckButton ();
		}
	}
}

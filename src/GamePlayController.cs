using UnityEngine;

/// <summary>
/// GamePlay scene controller: starts each battle fresh, creates the level's map, counts down the
/// skill boosts and handles the end of the battle once (stars, unlocked map, notice).
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class GamePlayController : MonoBehaviour
{
	public static GamePlayController intance;
	public GameObject menu;
	public GameObject notice;
	public GameObject loading;
	public GameObject winLose;
	public Transform containEnemyPre;
	public EffectSkillController effectSkill;
	public bool isPauseByButton;
	public int star;
	AudioSource audioSource;
	int heartStart;
	bool isEnd;

	void Awake ()
	{
		// Set here so every other script's Start finds it.
		intance = this;
		// Statics survive a scene load, so a replay must start from a clean battle state.
		StaticLOLDefends.statusCurent = 0;
		StaticLOLDefends.isPause = false;
		StaticLOLDefends.gameSpeed = 1;
		StaticLOLDefends.timeResut = 0;
		StaticLOLDefends.moneyResult = 0;
		StaticLOLDefends.minionResult = 0;
		StaticLOLDefends.bossResult = 0;
		StaticLOLDefends.countCreateTurnObject = 0;
		StaticLOLDefends.isHurt = false;
		StaticLOLDefends.speedSkill = 0;
		StaticLOLDefends.dameSkill = 0;
		StaticLOLDefends.countSpeedSkill = 0;
		StaticLOLDefends.countDameSkill = 0;
	}

	void Start ()
	{
		audioSource = gameObject.GetComponent<AudioSource> ();
		// ReadXML's Start has already set the hearts of this level.
		heartStart = StaticLOLDefends.heart;
		GameObject mapPrefabs = Resources.Load ("Prefabs/Maps/Map" + StaticLOLDefends.levelCurent, typeof(GameObject)) as GameObject;
		GameObject map = Instantiate (mapPrefabs) as GameObject;
		map.name = mapPrefabs.name;
	}

	void Update ()
	{
		if (StaticLOLDefends.statusCurent == 0) {
			if (!StaticLOLDefends.isPause) {
				// The boosts run on game time, like the skill buttons' own count-down.
				float delta = Time.deltaTime * StaticLOLDefends.gameSpeed;
				if (StaticLOLDefends.countSpeedSkill > 0) {
					StaticLOLDefends.countSpeedSkill -= delta;
					if (StaticLOLDefends.countSpeedSkill <= 0) {
						StaticLOLDefends.countSpeedSkill = 0;
						StaticLOLDefends.speedSkill = 0;
					}
				}
				if (StaticLOLDefends.countDameSkill > 0) {
					StaticLOLDefends.countDameSkill -= delta;
					if (StaticLOLDefends.countDameSkill <= 0) {
						StaticLOLDefends.countDameSkill = 0;
						StaticLOLDefends.dameSkill = 0;
					}
				}
			}
		} else if (!isEnd) {
			isEnd = true;
			if (StaticLOLDefends.statusCurent == 1) {
				// 3 stars keep every heart, 2 keep at least half of them.
				if (StaticLOLDefends.heart >= heartStart) {
					star = 3;
				} else if (StaticLOLDefends.heart * 2 >= heartStart) {
					star = 2;
				} else {
					star = 1;
				}
				SaveStar ();
				SaveMapUnlock ();
			}
			notice.SetActive (true);
		}
	}

	void SaveStar ()
	{
		if (StaticLOLDefends.listStar [StaticLOLDefends.levelCurent] < star) {
			StaticLOLDefends.listStar [StaticLOLDefends.levelCurent] = star;
		}
		string strStar = string.Empty;
		foreach (int count in StaticLOLDefends.listStar) {
			strStar += count + ";";
		}
		PlayerPrefs.SetString ("LOLDefendsStar_BRARETO", strStar);
		PlayerPrefs.Save ();
	}

	void SaveMapUnlock ()
	{
		if (StaticLOLDefends.mapUnlock < StaticLOLDefends.levelCurent + 1) {
			StaticLOLDefends.mapUnlock = StaticLOLDefends.levelCurent + 1;
		}
		PlayerPrefs.SetInt ("LOLDefendsMapUnlock_BRARETO", StaticLOLDefends.mapUnlock);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Shows the result panel; its own scripts fill it from their Start.
	/// </summary>
	public void ViewLoseWin ()
	{
		winLose.SetActive (true);
	}

	public void SetMusic (int id)
	{
		if (StaticLOLDefends.isMusic) {
			audioSource.clip = Resources.Load<AudioClip> ("Sounds/Music/" + id);
			audioSource.Play ();
		}
	}

	public void SetViewEffect (int id)
	{
		effectSkill.SetView (id);
	}
}

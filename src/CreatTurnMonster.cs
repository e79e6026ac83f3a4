/*
 * Spawns the units of one Turn along one path. Contructor must run before the first Update, since
 * it sets the path index and wave list. On each unpaused play frame, a pooled "Waiting_Time"
 * marker first stands at the path start for 3 seconds of game-scaled time. After that, the turn's
 * waves are played in order, with units spaced by deltaTimePerUnit and waves separated by
 * deltaTimePerWave. When all waves are done, it decrements the shared spawner counter that
 * CreatEnemy waits on and returns itself to the monster pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreatTurnMonster : MonoBehaviour
{
	float timePerUnit;
	int countUnitCreated;
	float timeNextWave;
	float countTimeNextWave;
	int path;
	List<Wave>listWave;
	int countWaveInTurn; 
	Turn turn;
	float timeDelayTurn;
	float countTimeDelayTurn;
	GameObject delayTurnClone;
	public void Contructor (Turn turn)
	{
		countUnitCreated = 0;
		countTimeNextWave = 0;
		timeNextWave = 0;
		this.turn = turn;
		path = turn.patch;
		listWave = turn.listWave;
		countWaveInTurn = 0;
		timeDelayTurn = 3f;
		countTimeDelayTurn = 0;
	}
	void Update ()
	{
		if (StaticLOLDefends.statusCurent == 0) {
			if (!StaticLOLDefends.isPause) {
				CreateUnitInTurn (listWave);
			}
		}

	}

	void CreateUnitInTurn (List<Wave> listWaveInTurn)
	{
		// All timers here add Time.deltaTime multiplied by gameSpeed, so a higher game speed
		// shortens every wait.
		if (countTimeDelayTurn < timeDelayTurn) {
			if (!delayTurnClone) {
				delayTurnClone = MonsterPool.instance.GetObjectForType ("Waiting_Time", false, false);
				// The marker sits 0.64 from the path's first point, toward its second point, so
				// the path needs at least two points. For example, with a start of (0,0) and a
				// next point of (-1,0), the marker goes to (-0.64,0) and is mirrored on x.
				// Vertical paths rotate it 90 degrees going up or 270 degrees going down.
				if (StaticLOLDefends.listPatch [path] [0].y == StaticLOLDefends.listPatch [path] [1].y) {
					if (StaticLOLDefends.listPatch [path] [0].x < StaticLOLDefends.listPatch [path] [1].x) {
						delayTurnClone.transform.localPosition = StaticLOLDefends.listPatch [path] [0] + new Vector2 (0.64f, 0f);
					} else {
						delayTurnClone.transform.localPosition = StaticLOLDefends.listPatch [path] [0] - new Vector2 (0.64f, 0f);
						delayTurnClone.transform.localScale = new Vector3 (-1f, 1f, 1f);
					}
					
				} else if (StaticLOLDefends.listPatch [path] [0].y < StaticLOLDefends.listPatch [path] [1].y) {
					delayTurnClone.transform.localPosition = StaticLOLDefends.listPatch [path] [0] + new Vector2 (0f, 0.64f);
					delayTurnClone.transform.rotation = Quaternion.Euler (0f, 0f, 90f);
				} else {
					delayTurnClone.transform.localPosition = StaticLOLDefends.listPatch [path] [0] - new Vector2 (0f, 0.64f);
					delayTurnClone.transform.rotation = Quaternion.Euler (0f, 0f, 270f);
				}
			}
			countTimeDelayTurn += Time.deltaTime * StaticLOLDefends.gameSpeed;
		} else {
			if (delayTurnClone) {
				MonsterPool.instance.PoolObject (delayTurnClone);
				delayTurnClone = null;
			}
			// timeNextWave starts at 0, so the first wave begins right after the marker is
			// removed.
			if (countWaveInTurn < listWaveInTurn.Count) {
				if (countTimeNextWave < timeNextWave) {
					countTimeNextWave += Time.deltaTime * StaticLOLDefends.gameSpeed;
				} else {
					CreateOneWaveUnit (listWaveInTurn [countWaveInTurn]);
				}
			} else {
				// Balances the increment CreatEnemy made when it created this spawner.
				StaticLOLDefends.countCreateTurnObject--;
				MonsterPool.instance.PoolObject (this.gameObject);
			}
		}
	}

	/// <summary>
	/// Runs once per frame for the current wave. The timer resets to 0 after each spawn, so every
	/// unit waits a full deltaTimePerUnit. For example, with value 3 and a spacing of 1 at speed 1,
	/// units appear about 1, 2 and 3 seconds in. The wave closes on the frame after its last unit.
	/// </summary>
	void CreateOneWaveUnit (Wave wave)
	{
		int ID = wave.iDEnemy;
		int value = wave.value;
		int bloodAdd = wave.bloodAdd;
		float speedAdd = wave.speedAdd;
		float deltaTimePerUnit = wave.deltaTimePerUnit;
		if (countUnitCreated < value) {
			if (timePerUnit < deltaTimePerUnit) {
				timePerUnit += Time.deltaTime * StaticLOLDefends.gameSpeed;
			} else {
				CreateOneUnit (ID, path, bloodAdd, speedAdd);
				countUnitCreated++;
				timePerUnit = 0;
			}
		} else {
			timeNextWave = wave.deltaTimePerWave;
			countTimeNextWave = 0;
			countWaveInTurn++;
			countUnitCreated = 0;
		}
	}

	void CreateOneUnit (int ID, int path, int bloodAdd, float speedAdd)
	{
		// Enemy IDs above 8 also trigger the warning sound effect.
		if (ID > 8) {
			GamePlayController.intance.SetViewEffect(SOUND_EFFECT.warning);
		}
		// The pool key is built from the ID, so ID 3 requests "Monster3".
		string nameTypeMonster = "Monster" + ID;
		GameObject go = MonsterPool.instance.GetObjectForType (nameTypeMonster, false, false);
		MonsterController monsterController = go.GetComponent<MonsterController> ();
		monsterController.BloodAdd (bloodAdd);
		monsterController.SpeedAdd (speedAdd);
		monsterController.listPositionRoad = StaticLOLDefends.listPatch [path];
		go.transform.position = StaticLOLDefends.listPatch [path] [0];
		// The monster is parented to the spawner's own parent, beside the spawner. That is where
		// CreatEnemy's child count and Enemy-tag loop look.
		go.transform.parent = this.transform.parent;
	}
}

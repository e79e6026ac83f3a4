/*
 * Drives the play loop for one level's enemy turns while the game is running, started and
 * unpaused. Each call to AddListTurn moves turns from the shared turn list into the local queue.
 * Update then turns every queued Turn into a pooled CreatTurnMonster child and counts it in the
 * shared spawner counter. The next batch is gathered only after that counter returns to zero. Each
 * added turn's deltaTimePerTurn decides how the next turn is gathered. After the last turn, the
 * level is marked won when the board is empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreatEnemy : MonoBehaviour
{
	float timeDelayToPlay;
	float countTimeDelayToPlay;
	/// <summary>
	/// Local queue for the current batch; it is emptied again as soon as the batch is spawned.
	/// </summary>
	public List<Turn> listTurn;
	bool isEndAddTurn;
	int countTurn;
	float deltaTimeTurn;
	/// <summary>
	/// Batch counter shown on screen, so it goes up once per non-empty batch, not once per turn.
	/// </summary>
	int countView;
	bool isCountView;
	void Start ()
	{
		isEndAddTurn = false;
		isCountView = false;
		countView = 0;
		deltaTimeTurn = 0;
		countTurn = 0;
		listTurn = new List<Turn> ();
		timeDelayToPlay = 3f;
	}

	void Update ()
	{
		if (StaticLOLDefends.statusCurent == 0) {
			if (StaticLOLDefends.isStart) {
				if (!StaticLOLDefends.isPause) {
					// A new batch is gathered only while no turn spawner is alive, so turns never
					// overlap a running spawner.
					if (StaticLOLDefends.countCreateTurnObject == 0) {
						AddListTurn (StaticLOLDefends.listTurn);
					}
					if (isEndAddTurn) {
						foreach (Turn turn in listTurn) {
							GameObject creatTurnMonster = MonsterPool.instance.GetObjectForType ("CreatTurnMonster", false, false);
							creatTurnMonster.GetComponent<CreatTurnMonster> ().Contructor (turn);
							creatTurnMonster.transform.parent = this.transform;
							StaticLOLDefends.countCreateTurnObject++;
							isCountView = true;
						}
						// Empty batches leave isCountView false, so the displayed turn number is
						// not advanced.
						if (isCountView) {
							countView++;
							MenuGamePlay.intance.UpdateTurn(countView);
							isCountView = false;
						}
						listTurn.Clear ();
						isEndAddTurn = false;
					}
					// In help mode with isHurt set, SubCurrentBlood(0.9f) is applied once to each
					// Enemy-tagged child, then the flag is cleared.
					if (StaticLOLDefends.isHelped) {
						if (StaticLOLDefends.isHurt) {
							for (int i = 0; i < this.transform.childCount; i++) {
								if (this.transform.GetChild (i).tag.Equals ("Enemy")) {
									this.transform.GetChild (i).GetComponent<MonsterController> ().SubCurrentBlood (0.9f);
								}
							}
							StaticLOLDefends.isHurt = false;
						}
					} else {
						if ((this.transform.childCount == 4) && StaticLOLDefends.countIdHelp == 16) {
							StaticLOLDefends.countIdHelp = 17;
						}
					}
				}
			}
		}
	}

	void AddListTurn (List<Turn> listTurn)
	{
		if (countTurn < listTurn.Count) {
			if (!isEndAddTurn) {
				// A deltaTimePerTurn of 0 on the last added turn pulls the next turn into the same
				// batch on the next frame. A value of 1 waits for the spawners to finish. A value
				// of 2 waits until this object has no children at all, including spawned monsters.
				// Any other value never adds another turn.
				if (deltaTimeTurn == 0) {
					this.listTurn.Add (listTurn [countTurn]);
					deltaTimeTurn = listTurn [countTurn].deltaTimePerTurn;
					countTurn++;
				} else if (deltaTimeTurn == 1) {
					if (StaticLOLDefends.countCreateTurnObject == 0) {
						this.listTurn.Add (listTurn [countTurn]);
						deltaTimeTurn = listTurn [countTurn].deltaTimePerTurn;
						countTurn++;
					}
				} else if (deltaTimeTurn == 2) {
					if (this.transform.childCount == 0) {
						this.listTurn.Add (listTurn [countTurn]);
						deltaTimeTurn = listTurn [countTurn].deltaTimePerTurn;
						countTurn++;
					}
				}
				// A zero gap keeps collecting, so isEndAddTurn stays false and the next frame
				// appends another turn. Any other gap hands the batch to Update.
				if (deltaTimeTurn != 0) {
					isEndAddTurn = true;
				}
			}
		} else {
			// After the last turn, the level is won once no children remain, no turn is still
			// queued and hearts are above zero.
			if (this.transform.childCount == 0 && this.listTurn.Count == 0) {
				if (StaticLOLDefends.heart > 0) {
					StaticLOLDefends.statusCurent = 1;
				}
			}
			// Keeps Update's batch block running each frame; with an empty queue it only clears
			// and resets.
			isEndAddTurn = true;
		}
	}
}

/*
 * Plays battles through the Play and BattleTests helpers and checks fights, upgrades, sales and
 * obstacles against the static game data in StaticLOLDefends. Each test starts a battle, then
 * changes that data's rates (skill, crit, slow, stun, ice) to -1, 0 or 100 so the outcome is
 * certain, then builds heroes on plots and runs frames until a condition holds or a time limit
 * passes. Watch turns each enemy's curentBlood, compared from frame to frame, into single hits.
 * Most tests end by asserting that Engine.Errors is empty.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Heroes and map towers fighting, their upgrades and sales, and the obstacles, played through the host.</summary>
public class FightTests
{
	/// <summary>
	/// Index i is hero i's shot name, compared exactly with the names of the objects under
	/// BulletPoolCurrent; the normal and skill entries of a hero share that index.
	/// </summary>
	static readonly string[] NormalShot = { "Garen_Normal", "Ashe_Normal", "MissFortune_Normal", "Lux_Normal", "Anni_Normal", "Nunu_Normal", "Jinx_Normal", "Suolaka_Nomal" };
	static readonly string[] SkillShot = { "Garen_Skill", "Ashe_Skill", "MissFortune_Skill", "Lux_Skill", "Anni_Skill", "Nunu_Skill", "Jinx_Skill", "Suolaka_Skill" };

	/// <summary>The active components of type T in the scene.</summary>
	static List<T> Live<T>() where T : Component
	{
		// The list is built fresh on each call, so it reflects enemies spawned or fallen since the
		// last call.
		return Engine.Roots().SelectMany(root => root.GetComponentsInChildren<T>()).ToList();
	}

	static CharacterController Hero(string plot)
	{
		// Takes the hero from the object the plot holds, so the hero must already be built there.
		return BattleTests.Plot(plot).objectIn.GetComponent<CharacterController>();
	}

	/// <summary>Runs frames until <paramref name="done"/> holds, calling <paramref name="hit"/> with each enemy's health lost in a frame.</summary>
	static void Watch(System.Action<MonsterController, float> hit, System.Func<bool> done, float limitSeconds, string what)
	{
		// Holds each enemy's health at the last frame it was seen. An enemy's first frame only
		// records its health, so health lost on its first frame is never reported; an enemy seen
		// at 120 and then at 95 reports a hit of 25.
		var blood = new Dictionary<MonsterController, float>();
		Play.Until(() =>
		{
			foreach (MonsterController enemy in Play.Find("CreatEnemy").GetComponentsInChildren<MonsterController>())
			{
				if (blood.TryGetValue(enemy, out float before) && enemy.curentBlood < before)
				{
					hit(enemy, before - enemy.curentBlood);
				}
				blood[enemy] = enemy.curentBlood;
			}
			// done is checked after this frame's hits have reached hit, so a done that reads flags
			// set by hit sees the current frame.
			return done();
		}, limitSeconds, what);
	}

	/// <summary>BattleTests.ToBattle with a seed for Random and the loadout <paramref name="heroes"/>.</summary>
	static void ToBattle(int level, int seed, string heroes)
	{
		// The saved keys unlock maps, unlock all eight heroes and pick the loadout, and the seed
		// makes Random's draws repeat between runs.
		Play.Start(saved: Play.Helped("LOLDefendsMapUnlock_BRARETO", "3", "LOLDefendsHerroUnlock_BRARETO", "0;1;2;3;4;5;6;7;",
			"LOLDefendsSelectHero_BRARETO", heroes, "LOLDefendsFirstTime_BRARETO", "True"), seed: seed);
		// Small0/level picks the level. The final wait must pass before isStart is checked.
		Play.Do("click Play", "click Region0", "wait 1.1", "click Small0/" + level, "click Start", "wait 7.2");
		Assert.True(StaticLOLDefends.isStart);
	}

	/// <summary>The random mob of map 2, or null while it is down.</summary>
	static TreeController Mob()
	{
		// Returns null between a fall and a respawn because GetComponentsInChildren skips inactive
		// objects.
		return Play.Find("objectCreated").GetComponentsInChildren<TreeController>().FirstOrDefault(t => t.name.EndsWith("_Mob") || t.name == "Purple_Animal");
	}

	static bool FurtherAlong(MonsterController a, MonsterController b)
	{
		// Ranks by countStep, and uses distanceWithPreTarget only to break a tie: step 3 beats
		// step 2, and at step 3 a value of 1.2 beats 0.8.
		return a.countStep > b.countStep || (a.countStep == b.countStep && a.distanceWithPreTarget > b.distanceWithPreTarget);
	}

	[Fact]
	public void EveryHeroHitsTheFurthestEnemyWithItsOwnNormalAndSkillShotsForItsBulletDamage()
	{
		for (int id = 0; id < 8; id++)
		{
			// Hero 7's loadout also carries hero 0, which it needs beside it to cast its aura.
			BattleTests.ToBattle(2, "LOLDefendsSelectHero_BRARETO", id == 7 ? "7;0;" : id + ";");
			CharacterData data = StaticLOLDefends.listCharacterData[id];
			// With no crits, each hit loses exactly the bullet's damage, so lost == damage can
			// match.
			data.rateCritArray[0] = -1;
			BattleTests.BuildHero("Land_11_5", id);
			CharacterController hero = Hero("Land_11_5");
			// The in-range test below uses the same rule as the circle overlap of the trigger
			// stub: the distance is below the sum of the two radii.
			float range = hero.GetComponent<CircleCollider2D>().radius;
			Transform shots = Play.Find("BulletPoolCurrent").transform;
			// Each shot is judged once, at the first frame it is seen in the pool.
			var seen = new HashSet<Transform>();
			if (id == 7)
			{
				// Hero 7's skill is its aura, cast on the heroes beside it while no enemy is near.
				BattleTests.BuildHero("Land_11_4", 0);
				Play.Until(() => Play.Active("BulletPoolCurrent/Suolaka_Skill"), 5, "hero 7's skill");
				Assert.Empty(Live<MonsterController>());
				// Selling hero 0 leaves hero 7 as the only hero shooting during the checks below.
				Play.Do("click Land_11_4", "click SellButton");
			}
			foreach (bool skill in id == 7 ? new[] { false } : new[] { false, true })
			{
				// A rate of 100 forces the skill shot, and -1 rules it out.
				data.rateSkillArray[0] = skill ? 100 : -1;
				string name = skill ? SkillShot[id] : NormalShot[id];
				// Each hero has two bullets, normal at 2·id and skill at 2·id+1, so hero 3's skill
				// shot is bullet 7.
				int damage = StaticLOLDefends.listBulletData[2 * id + (skill ? 1 : 0)].dameArray[0];
				bool fired = false, hurt = false;
				// Heroes whose normal shots chase an enemy also show their choice among several.
				bool chose = skill || !new[] { 1, 2, 3, 5 }.Contains(id);
				// Hero 4's normal shot also sets its enemy burning.
				Watch((enemy, lost) => hurt |= lost == damage && (id != 4 || skill || enemy.burningClone), () =>
				{
					// Each frame's new shots are checked for their target before the hero fires
					// again.
					foreach (Transform shot in shots)
					{
						if (seen.Add(shot))
						{
							fired |= shot.name == name;
							// A shot chasing an enemy chases the one furthest along among those in range.
							TypeOneFly fly = shot.GetComponent<TypeOneFly>();
							// Only shots that chase an enemy carry a target. Other shots are
							// checked for their name alone.
							if (fly && fly.target)
							{
								MonsterController target = fly.target.GetComponent<MonsterController>();
								List<MonsterController> inRange = Live<MonsterController>().FindAll(enemy =>
									Vector2.Distance(enemy.transform.position, hero.transform.position) < range + enemy.GetComponent<CircleCollider2D>().radius);
								// No enemy in range may be further along than the target. An enemy
								// tied with the target passes.
								Assert.DoesNotContain(inRange, enemy => FurtherAlong(enemy, target));
								// Becomes true only when another enemy was in range as the shot
								// was launched.
								chose |= inRange.Count(enemy => enemy != target) > 0;
							}
						}
					}
					// Drops shots that have left the pool, so a pooled shot that comes back is
					// judged again as a new one.
					seen.IntersectWith(shots.Cast<Transform>());
					return fired && hurt && chose;
				}, 60, name + " hitting for " + damage);
			}
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void ExtraArrowsMarkOnlyTheEnemiesTheyAreAimedAt()
	{
		// Hero 1 at level 3 with two extra arrows, and at level 2 on map 0, where fallen enemies come
		// back from the pool.
		foreach ((int map, string plot, int level) in new[] { (1, "Land_8_4", 3), (0, "Land_5_4", 2) })
		{
			BattleTests.ToBattle(map, "LOLDefendsSelectHero_BRARETO", "1;");
			// Pays for the upgrades below.
			StaticLOLDefends.money = 2000;
			BattleTests.BuildHero(plot, 1);
			for (int up = 1; up < level; up++)
			{
				Play.Do("click " + plot, "click UpgradeButton");
			}
			CharacterController hero = Hero(plot);
			Assert.Equal(level, hero.levelTower);
			// Rules out the skill at the hero's current level, so only arrows are fired.
			StaticLOLDefends.listCharacterData[1].rateSkillArray[level - 1] = -1;
			int fights = 0;
			Play.Until(() =>
			{
				// The enemies of the main arrow and of the extra ones are the only ones marked.
				List<MonsterController> marked = Live<MonsterController>().FindAll(enemy => enemy.isTarget);
				// Each marked enemy must be the aim of the main arrow or of one of the two extra
				// arrows.
				Assert.All(marked, enemy => Assert.Contains(enemy.transform, new[] { hero.targetTemp.transform, hero.target2, hero.target3 }));
				// Counts the frames in which more than one enemy is marked, which shows the extra
				// arrows in use.
				fights += marked.Count > 1 ? 1 : 0;
				// The battle ends once statusCurent leaves 0.
				return StaticLOLDefends.statusCurent != 0;
			}, 240, "the end of the battle");
			Assert.True(fights > 0);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void CritsAndTheItemProfileRaiseAShotsDamage()
	{
		// Item 8 adds 10 and 5% to every shot; a crit adds half of that total.
		BattleTests.ToBattle(2, "LOLDefendsSelectHero_BRARETO", "3;", "LOLDefendsSelectItem_BRARETO", "8;");
		StaticLOLDefends.listCharacterData[3].rateSkillArray[0] = -1;
		// Every shot crits.
		StaticLOLDefends.listCharacterData[3].rateCritArray[0] = 100;
		BattleTests.BuildHero("Land_11_5", 3);
		int shot = StaticLOLDefends.listBulletData[6].dameArray[0];
		ItemInfor item = StaticLOLDefends.listItemInfor[8];
		// Integer division truncates. With a shot of 40 the total is 40 + 10 + 2 = 52, and the
		// crit raises it by 26 to 78.
		int damage = shot + item.dame + shot * item.percentDame / 100;
		damage += damage / 2;
		var lost = new List<float>();
		Watch((enemy, hp) => lost.Add(hp), () => lost.Count >= 3, 60, "three hits");
		// Each of the three hits must match the crit total.
		Assert.All(lost, hp => Assert.Equal(damage, hp));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void KillsPayTheirRewardPlusTheItemBonusAndCountMinionsAndBosses()
	{
		// Item 5 pays 2 more coins a kill. Lux's normal shots hurt only their target, so no
		// obstacle falls to add its coins.
		BattleTests.ToBattle(1, "LOLDefendsSelectHero_BRARETO", "3;", "LOLDefendsSelectItem_BRARETO", "5;");
		StaticLOLDefends.listCharacterData[3].rateSkillArray[0] = -1;
		StaticLOLDefends.money = 2000;
		foreach (string plot in new[] { "Land_8_4", "Land_5_4", "Land_7_6", "Land_8_2", "Land_10_2" })
		{
			BattleTests.BuildHero(plot, 3);
		}
		int rewards = 0, bosses = 0, all = 0;
		foreach (Wave wave in StaticLOLDefends.listTurn.SelectMany(turn => turn.listWave))
		{
			// Each kill pays its monster's reward, indexed by iDEnemy - 1, plus the item's
			// extirpateGood, times the wave's count.
			rewards += wave.value * (StaticLOLDefends.listMonsterData[wave.iDEnemy - 1].reward + StaticLOLDefends.listItemInfor[5].extirpateGood);
			// Waves of enemies with ids above 8 count as bosses.
			bosses += wave.iDEnemy > 8 ? wave.value : 0;
			all += wave.value;
		}
		Play.Until(() => StaticLOLDefends.statusCurent != 0, 240, "the end of the battle");
		// The battle must end at status 1 with 10 hearts left.
		Assert.Equal(1, StaticLOLDefends.statusCurent);
		Assert.Equal(10, StaticLOLDefends.heart);
		Assert.Equal((all - bosses, 1), (StaticLOLDefends.minionResult, StaticLOLDefends.bossResult));
		Assert.Equal(rewards, StaticLOLDefends.moneyResult);
		// Money, set to 2000 before the builds, must end at that sum minus 500 plus every reward.
		Assert.Equal(2000 - 500 + rewards, StaticLOLDefends.money);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SlowStunAndIceHoldAnEnemyBackForTheirTimeOnly()
	{
		// Bullets 10, 1 and 11 are hero 5's normal shot, hero 0's skill shot and hero 5's skill
		// shot.
		HeldBack(5, false, 10, enemy => enemy.slowClone);
		HeldBack(0, true, 1, enemy => enemy.stunClone);
		HeldBack(5, true, 11, enemy => enemy.iceClone);

		// An enemy that falls while stunned gives its stun back to the pool and keeps no hold on it.
		BattleTests.ToBattle(0, "LOLDefendsSelectHero_BRARETO", "0;");
		StaticLOLDefends.listCharacterData[0].rateSkillArray[0] = 100;
		StaticLOLDefends.listBulletData[1].rateStunArray[0] = 100;
		// The huge damage makes the first stunned enemy fall while the stun holds.
		StaticLOLDefends.listBulletData[1].dameArray[0] = 10000;
		BattleTests.BuildHero("Land_5_4", 0);
		Play.Until(() => StaticLOLDefends.minionResult > 0, 30, "an enemy to fall");
		Assert.Contains(Play.Find("EffectPoolContainer").transform.Cast<Transform>(), effect => effect.name == "Stun");
		// Passing true includes inactive enemies, so pooled enemies must also have let go of their
		// stun.
		Assert.All(Play.Find("ContainEnemy").GetComponentsInChildren<MonsterController>(true), enemy => Assert.Null(enemy.stunClone));
		Assert.Empty(Engine.Errors);
	}

	/// <summary>
	/// Hero <paramref name="id"/> fires its normal or skill shot, whose slow, stun or ice (now
	/// certain) shows on the first enemy it takes: the enemy walks at the slowed share of its speed,
	/// or stands, for the effect's time, then walks at full speed.
	/// </summary>
	static void HeldBack(int id, bool skill, int bullet, System.Func<MonsterController, GameObject> effect)
	{
		BattleTests.ToBattle(0, "LOLDefendsSelectHero_BRARETO", id + ";");
		StaticLOLDefends.listCharacterData[id].rateSkillArray[0] = skill ? 100 : -1;
		BulletData data = StaticLOLDefends.listBulletData[bullet];
		// The held time is the sum of the bullet's slow, stun and ice times at level 0.
		float time = data.timeSlowArray[0] + data.timeStunArray[0] + data.timeIceArray[0];
		// Slowing by 30 leaves a share of 0.7. A stun or ice leaves 0, so the enemy must stand
		// still.
		float share = data.rateSlowArray[0] > 0 ? 1 - data.percentSlowArray[0] / 100f : 0;
		data.rateSlowArray[0] = data.rateSlowArray[0] > 0 ? 100 : 0;
		data.rateStunArray[0] = data.rateStunArray[0] > 0 ? 100 : 0;
		// Any effect the bullet has becomes certain, and the effects it lacks stay at 0.
		data.rateIceArray[0] = data.rateIceArray[0] > 0 ? 100 : 0;
		BattleTests.BuildHero("Land_5_4", id);
		MonsterController held = null;
		for (int frame = 0; held == null; frame++)
		{
			// Gives up after 1500 frames.
			Assert.True(frame < 1500, "no enemy held back");
			Engine.Frame();
			held = Live<MonsterController>().Find(enemy => effect(enemy));
		}
		// The distance the enemy covers in one frame: a speed of 1.5 with a step of 0.02 gives
		// 0.03.
		float speed = StaticLOLDefends.listMonsterData[held.id - 1].speed * Engine.Step;
		float lasted = 0, during = 0;
		Vector2 at = held.transform.position;
		// The fastest step over the next frames.
		System.Func<int, float> step = frames =>
		{
			float fastest = 0;
			for (int i = 0; i < frames; i++)
			{
				Engine.Frame();
				fastest = System.Math.Max(fastest, Vector2.Distance(at, held.transform.position));
				at = held.transform.position;
			}
			return fastest;
		};
		while (true)
		{
			// Fails if the enemy falls or the effect outlasts its time by a second.
			Assert.True(held.gameObject.activeInHierarchy && lasted < time + 1, "the enemy fell or the effect stayed");
			float moved = step(1);
			// Counts the frame in which the effect is found gone, which is why the range below
			// allows a little more than time.
			lasted += Engine.Step;
			if (!effect(held))
			{
				break;
			}
			// The move of the frame in which the effect ended is left out of the fastest held
			// step.
			during = System.Math.Max(during, moved);
		}
		Assert.Equal(share * speed, during, 4);
		Assert.InRange(lasted, time - 0.01f, time + 0.05f);
		// Once free, the enemy's fastest step over five frames must be its full speed.
		Assert.Equal(speed, step(5), 4);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void HeroIsUpgradedToLevelThreeForItsPricesAndSoldForHalfOfAllItCost()
	{
		BattleTests.ToBattle(0);
		StaticLOLDefends.money = 1000;
		BattleTests.BuildHero("Land_3_3", 0);
		CharacterController hero = Hero("Land_3_3");
		CharacterData data = StaticLOLDefends.listCharacterData[0];
		for (int level = 2; level <= 3; level++)
		{
			// The icon shows while the next level is affordable.
			Assert.NotNull(hero.iconUpgrade);
			int coins = StaticLOLDefends.money;
			Play.Do("click Land_3_3");
			// The button shows the price of the next level, costArray[level - 1].
			Assert.Equal(data.costArray[level - 1].ToString(), Play.Label("UpgradeButton/Label"));
			Play.Do("click UpgradeButton", "wait 0.1");
			Assert.Equal(level, hero.levelTower);
			Assert.Equal(coins - data.costArray[level - 1], StaticLOLDefends.money);
			Assert.Equal(data.rangeArray[level - 1], hero.GetComponent<CircleCollider2D>().radius);
			Assert.Equal(data.speedFireArray[level - 1], hero.tempTimeDelayFire, 4);
		}
		// At level 3 no icon shows.
		Assert.Null(hero.iconUpgrade);
		int before = StaticLOLDefends.money;
		Play.Do("click Land_3_3", "click UpgradeButton");
		Assert.Equal("Images/Map/Button/UpgradeMax", Play.Get<SpriteRenderer>("UpgradeButton").sprite.name);
		// Clicking at the top level neither raises the level nor takes coins.
		Assert.Equal((3, before), (hero.levelTower, StaticLOLDefends.money));
		// Integer half of every entry of costArray: costs of 100, 150 and 200 give 225.
		int half = data.costArray.Sum() / 2;
		Assert.Equal(half.ToString(), Play.Label("SellButton/Label"));
		Play.Do("click SellButton");
		Assert.Equal(before + half, StaticLOLDefends.money);
	}

	[Fact]
	public void UpgradeIsOfferedOnlyWhenTheNextLevelIsAffordable()
	{
		BattleTests.ToBattle(0);
		BattleTests.BuildHero("Land_3_3", 0);
		CharacterController hero = Hero("Land_3_3");
		int price = StaticLOLDefends.listCharacterData[0].costArray[1];
		StaticLOLDefends.money = price - 1;
		Play.Do("wait 0.1", "click Land_3_3", "click UpgradeButton");
		// Holding one coin less than the price, the click does nothing.
		Assert.Null(hero.iconUpgrade);
		Assert.Equal("Images/Map/Button/UpgradeDeny", Play.Get<SpriteRenderer>("UpgradeButton").sprite.name);
		Assert.Equal((1, price - 1), (hero.levelTower, StaticLOLDefends.money));
		// A coin more while the panel is open: the icon shows and the button takes the click.
		StaticLOLDefends.UpdateMoney(1);
		Play.Do("wait 0.1");
		Assert.NotNull(hero.iconUpgrade);
		Play.Do("click UpgradeButton");
		Assert.Equal((2, 0), (hero.levelTower, StaticLOLDefends.money));
	}

	[Fact]
	public void MapTowerShootsEnemiesAndSellsForAllItCost()
	{
		BattleTests.ToBattle(1);
		// Map 1 must hold exactly one active map tower.
		TowerController tower = Live<TowerController>().Single();
		int damage = StaticLOLDefends.listBulletData[16].dameArray[0];
		bool hit = false;
		Watch((enemy, lost) => hit |= lost == damage, () => hit, 30, "a hit of the map tower");
		int coins = StaticLOLDefends.money;
		// The tower is selected through its first plot.
		Play.Do("click " + tower.listLandContain[0].name, "click UpgradeButton");
		Assert.Equal("Images/Map/Button/UpgradeMax", Play.Get<SpriteRenderer>("UpgradeButton").sprite.name);
		Assert.Equal(coins, StaticLOLDefends.money);
		Play.Do("click SellButton");
		// The sale pays character 8's first cost in full.
		Assert.Equal(coins + StaticLOLDefends.listCharacterData[8].costArray[0], StaticLOLDefends.money);
		Assert.False(tower.gameObject.activeSelf);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TappedObstacleFallsToTheHeroesInRangeAndFreesItsPlotsAndTheHeroUnderIt()
	{
		BattleTests.ToBattle(2, "LOLDefendsSelectHero_BRARETO", "3;");
		StaticLOLDefends.listCharacterData[3].rateSkillArray[0] = -1;
		BattleTests.BuildHero("Land_6_4", 3);
		BattleTests.BuildHero("Land_9_4", 3);
		TreeController tree = Play.Get<TreeController>("Tree_7");
		List<GameObject> plots = tree.listLandContain.ToList();
		Assert.Equal(4, plots.Count);
		Play.Do("click Tree_7");
		Assert.True(tree.isSelect);
		// Parenting TargetController to the tree marks the tree as the chosen target.
		Assert.Same(tree.transform, Play.Find("TargetController").transform.parent);
		int coins = StaticLOLDefends.money;
		Play.Until(() =>
		{
			// While the tree stands, every live chasing shot must aim at it.
			Assert.All(Live<TypeOneFly>(), shot => Assert.Same(tree.transform, shot.target));
			return !tree.gameObject.activeSelf;
		}, 30, "the obstacle to fall");
		Assert.Equal(coins + StaticLOLDefends.listTreeData[tree.iD].reward, StaticLOLDefends.money);
		// The marker is detached once the tree falls.
		Assert.Null(Play.Find("TargetController").transform.parent);
		// Annie was hidden under it, on its first plot.
		Play.Do("wait 0.1");
		// The freed first plot holds Annie, and the other three plots stay empty.
		Assert.Equal("Anni", plots[0].GetComponent<SelectLandBuyTower>().objectIn.name);
		Assert.All(plots.Skip(1), plot => Assert.Null(plot.GetComponent<SelectLandBuyTower>().objectIn));
		Play.Do("click " + plots[3].name);
		// A freed empty plot opens the buy panel when clicked.
		Assert.True(BuyButton.instance.isView);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void RandomMobComesBackAfterItsCountAndItsFallBuffsEveryHeroForFifteenSeconds()
	{
		// Seeded so that the first two mobs give the two buffs.
		ToBattle(2, 1, "3;0;");
		// Enough hearts to outlast the enemies that pass while the heroes shoot the mob.
		StaticLOLDefends.heart = 999;
		StaticLOLDefends.money = 1000;
		foreach (string plot in new[] { "Land_6_3", "Land_6_4", "Land_3_3" })
		{
			BattleTests.BuildHero(plot, 3);
		}
		BattleTests.BuildHero("Land_12_1", 0);
		// A snapshot of the four heroes built above, used in both rounds.
		List<CharacterController> heroes = Live<CharacterController>();
		var buffs = new HashSet<string>();
		for (int round = 0; round < 2; round++)
		{
			TreeController mob = Mob();
			Vector3 place = mob.transform.position;
			Play.Do("click " + mob.name);
			Play.Until(() => !mob.gameObject.activeSelf, 30, "the mob to fall");
			// Stone gives the blue buff (fire 10% faster), Nature the red one (10% more damage).
			string buff = mob.name == "Stone_Mob" ? "BuffBlue" : mob.name == "Nature_Mob" ? "BuffRed" : null;
			// A null buff is added too, so the set check at the end fails unless both rounds give
			// a buff.
			buffs.Add(buff);
			foreach (CharacterController hero in heroes)
			{
				CharacterData data = StaticLOLDefends.listCharacterData[hero.iDTower];
				Assert.Equal(buff != null, hero.transform.Cast<Transform>().Any(child => child.name == buff));
				Assert.Equal(buff == "BuffRed" ? 0.1f : 0, hero.percenAddDame, 4);
				// The blue buff cuts the fire delay to 0.9 of its level-1 value.
				Assert.Equal(data.speedFireArray[0] * (buff == "BuffBlue" ? 0.9f : 1), hero.tempTimeDelayFire, 4);
			}
			Assert.True(Play.Active("RandomCount"));
			// Both buffs must be gone after 15 seconds.
			Play.Do("wait 15.1");
			Assert.All(heroes, hero => Assert.Equal((0f, StaticLOLDefends.listCharacterData[hero.iDTower].speedFireArray[0]), (hero.percenAddDame, hero.tempTimeDelayFire)));
			Assert.DoesNotContain(heroes, hero => hero.transform.Cast<Transform>().Any(child => child.name.StartsWith("Buff")));
			if (round == 0)
			{
				// 15.1 + 14.4 = 29.5 seconds after the fall the mob is still down. 0.6 seconds
				// later, at 30.1, it is back at the same place and RandomCount is hidden.
				Play.Do("wait 14.4");
				Assert.Null(Mob());
				Play.Do("wait 0.6");
				Assert.False(Play.Active("RandomCount"));
				Assert.Equal(place, Mob().transform.position);
			}
		}
		Assert.Equal(new HashSet<string> { "BuffBlue", "BuffRed" }, buffs);
		Assert.Empty(Engine.Errors);
	}
}

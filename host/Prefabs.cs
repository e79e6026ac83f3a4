using UnityEngine;

/// <summary>
/// The battle's prefab templates, built in code as Unity would load them from prefab files: what the
/// pools of the GamePlay scene hand out (heroes, monsters, shots, effects, random mobs, sounds) and
/// what Resources.Load asks for (map obstacles, the map tower, Teemo, the finish, trees, the buy
/// board's hero button). Templates live outside any scene, so they are built once per run.
/// </summary>
static class Prefabs
{
    /// <summary>Hero prefab names in hero-id order (ItemButton uses TowerPool.objectPrefabs[id]).</summary>
    public static readonly string[] Heroes = { "Garen", "Ashe", "MissFortune", "Lux", "Anni", "Nunu", "Jinx", "Suolaka" };

    public static GameObject[] Tower, Monster, Bullet, Effect, Random, Sound;

    static bool built;

    /// <summary>Builds every template once and registers the Resources ones.</summary>
    public static void Ensure()
    {
        if (built)
        {
            return;
        }
        built = true;
        BuildTowerPool();
        BuildMonsterPool();
        BuildBulletPool();
        BuildEffectPool();
        BuildRandomPool();
        BuildSoundPool();
        BuildResources();
    }

    /// <summary>A template root with a tag, an optional sprite and the given animator clips (state, length, end event).</summary>
    static GameObject Make(string name, string tag = null, bool sprite = true, params (string state, float length, string ev)[] clips)
    {
        GameObject go = Engine.Prefab(name);
        if (tag != null)
        {
            go.tag = tag;
        }
        if (sprite)
        {
            go.AddComponent<SpriteRenderer>();
        }
        if (clips.Length > 0)
        {
            Animator animator = go.AddComponent<Animator>();
            foreach (var clip in clips)
            {
                animator.AddClip(clip.state, clip.length, clip.ev);
            }
        }
        return go;
    }

    static void Box(GameObject go, float w, float h)
    {
        go.AddComponent<BoxCollider2D>().size = new Vector2(w, h);
    }

    static void Circle(GameObject go, float r)
    {
        go.AddComponent<CircleCollider2D>().radius = r;
    }

    // ---- TowerPool: the eight heroes in hero-id order, then the upgrade icon.
    static void BuildTowerPool()
    {
        Tower = new GameObject[Heroes.Length + 1];
        for (int id = 0; id < Heroes.Length; id++)
        {
            GameObject go = Make(Heroes[id], "Character");
            Animator animator = go.AddComponent<Animator>();
            // "Lv1" first: the default state. Every clip ends with EventEndAnimation, which closes
            // an attack and lets the hero turn again.
            for (int lv = 1; lv <= 3; lv++)
            {
                animator.AddClip("Lv" + lv, 0.5f, "EventEndAnimation");
                animator.AddClip("Back_Lv" + lv, 0.5f, "EventEndAnimation");
                animator.AddClip("Fire_00" + lv, 0.4f, "EventEndAnimation");
                animator.AddClip("Back_Fire_00" + lv, 0.4f, "EventEndAnimation");
                animator.AddClip("Fire_Skill_00" + lv, 0.5f, "EventEndAnimation");
                animator.AddClip("Back_Fire_Skill_00" + lv, 0.5f, "EventEndAnimation");
                animator.AddClip("Win_00" + lv, 1f, "EventEndAnimation");
            }
            go.AddComponent<CharacterController>().iDTower = id;
            // The range: CharacterController sets its radius from the character data.
            go.AddComponent<CircleCollider2D>();
            // The plot mark: ItemButton puts the hero 0.32 (hero 7: 0.12) below the plot centre,
            // so this small box sits on the plot's centre and touches no neighbouring plot.
            GameObject select = Build.Obj("Select", go, 0, id == 7 ? 0.12f : 0.32f, "SelectCharacter");
            Box(select, 0.2f, 0.2f);
            select.AddComponent<SelectCharacter>();
            Tower[id] = go;
        }
        Tower[Heroes.Length] = Make("Up");
    }

    // ---- MonsterPool: Monster1..13, the turn spawner and its warning mark.
    static void BuildMonsterPool()
    {
        Monster = new GameObject[15];
        for (int id = 1; id <= 13; id++)
        {
            GameObject go = Make("Monster" + id, "Enemy", true, ("Walk", 0.6f, null));
            go.AddComponent<MonsterController>().id = id;
            Circle(go, id > 8 ? 0.3f : 0.22f);
            Monster[id - 1] = go;
        }
        GameObject turn = Make("CreatTurnMonster", null, false);
        turn.AddComponent<CreatTurnMonster>();
        Monster[13] = turn;
        Monster[14] = Make("Waiting_Time", null, true, ("Blink", 0.5f, null));
    }

    // ---- BulletPool: every shot (ProfileBullet row = idBullet in BulletData.xml) and skill visual.
    static void BuildBulletPool()
    {
        var list = new System.Collections.Generic.List<GameObject>();
        // name, idBullet (-1: no ProfileBullet), collider radius (0: none), clip, end event
        Shot<TypeOneLand>(list, "Garen_Normal", 0, 0.5f, 0.3f, "EndAnimation");   // scaled to the range diameter
        Shot<TypeTwoLand>(list, "Garen_Skill", 1, 0.3f, 0.4f, "EndAnimation");
        Shot<TypeOneFly>(list, "Ashe_Normal", 2, 0.1f, 0.5f, null);
        Shot<TypeTwoFly>(list, "Ashe_Skill", 3, 0.2f, 0.5f, null);
        Shot<TypeOneFly>(list, "MissFortune_Normal", 4, 0.1f, 0.5f, null);
        Shot<MisSkill>(list, "MissFortune_Skill", 5, 0.1f, 0.5f, null);
        Shot<TypeOneFly>(list, "Lux_Normal", 6, 0.1f, 0.5f, null);
        Shot<LuxSkill>(list, "Lux_Skill", 7, 2f, 0.5f, "EnableAnimation");        // the beam reaches the whole range
        Shot<AniNomal>(list, "Anni_Normal", 8, 0.75f, 0.4f, "EnableAnimation");    // scaled by 1.3 x range
        Shot<TypeTwoLand>(list, "Anni_Skill", 9, 0.3f, 0.4f, "EndAnimation");
        Shot<TypeOneFly>(list, "Nunu_Normal", 10, 0.1f, 0.5f, null);
        Shot<NuNuSkill>(list, "Nunu_Skill", 11, 1f, 0.6f, "EndAnimation");        // scaled to the range
        Shot<JinxNomal>(list, "Jinx_Normal", 12, 0.1f, 0.5f, null);
        Shot<JinxSkill>(list, "Jinx_Skill", 13, 0f, 0.5f, null);
        Shot<TypeTwoLand>(list, "Suolaka_Nomal", 14, 0.3f, 0.4f, "EndAnimation");
        Shot<TypeOneFly>(list, "TowerBullet", 16, 0.1f, 0.5f, null);
        // The rocket's blast: damage comes from JinxEndSkillBullet; SolukaSkillUnder pools it at clip end.
        GameObject blast = Shot<SolukaSkillUnder>(list, "JinxEndEffect", -1, 0.7f, 0.4f, "EndAnimation");
        blast.AddComponent<JinxEndSkillBullet>();
        Shot<TypeOneLand>(list, "Suolaka_Skill", -1, 0f, 0.5f, "EndAnimation");
        Shot<SolukaSkillUnder>(list, "LuxSkillBody", -1, 0f, 0.5f, "EndAnimation");
        Shot<SolukaSkillUnder>(list, "Suoluka_Skill_Under", -1, 0f, 0.6f, null);  // the aura stays while it lasts
        Shot<SolukaSkillUnder>(list, "Upgrade_Effect", -1, 0f, 0.6f, "EndAnimation");
        Bullet = list.ToArray();
    }

    static GameObject Shot<T>(System.Collections.Generic.List<GameObject> list, string name, int idBullet, float radius, float clip, string ev) where T : Component
    {
        GameObject go = Make(name, "Bullet", true, ("Play", clip, ev));
        go.AddComponent<T>();
        if (idBullet >= 0)
        {
            go.AddComponent<ProfileBullet>().idBullet = idBullet;
        }
        if (radius > 0)
        {
            Circle(go, radius);
        }
        list.Add(go);
        return go;
    }

    // ---- EffectPool
    static void BuildEffectPool()
    {
        var list = new System.Collections.Generic.List<GameObject>();
        list.Add(Make("Mob_Summon"));
        GameObject blood = Make("Blood", null, false);
        Build.Sprite("Back", blood);
        blood.AddComponent<BloodController>().fill = Build.Sprite("Fill", blood).transform;
        list.Add(blood);
        GameObject crit = Make("Critical", null, true, ("Play", 0.5f, "EndAnimation"));
        crit.AddComponent<CritialController>();
        list.Add(crit);
        foreach (string name in new[] { "Die", "CoinReward" })
        {
            GameObject go = Make(name, null, false);
            CoinRewardController reward = go.AddComponent<CoinRewardController>();
            reward.coin = Build.Sprite("Coin", go).transform;
            reward.coinLb = Build.Label("Label", reward.coin.gameObject);
            list.Add(go);
        }
        foreach (string name in new[] { "MonsterDie", "TreeDie" })
        {
            GameObject go = Make(name, null, true, ("Play", 0.5f, "EndAnimation"));
            go.AddComponent<EndAnimationDie>();
            list.Add(go);
        }
        foreach (string name in new[] { "Burning", "Slow", "Stun", "Ice" })
        {
            list.Add(Make(name, null, true, ("Play", 0.5f, null)));
        }
        foreach (string name in new[] { "BuffBlue", "BuffRed" })
        {
            GameObject go = Make(name, null, true, ("Play", 0.6f, null));
            go.AddComponent<SolukaSkillUnder>();
            list.Add(go);
        }
        foreach (string hit in new[] { "AsheNomal", "AsheSkill", "Lux", "Miss", "MissSkill", "NunuNomal", "Tower", "JinxNomal", "Solaka" })
        {
            GameObject go = Make("MonsterBeHitBy" + hit, null, true, ("Play", 0.3f, "Destroy"));
            go.AddComponent<EffectByCharacterController>();
            list.Add(go);
        }
        Effect = list.ToArray();
    }

    // ---- RandomPool: the three random mobs (obstacles that come back) and their count-down.
    static readonly string[] Mobs = { "Purple_Animal", "Nature_Mob", "Stone_Mob" };

    static void BuildRandomPool()
    {
        Random = new GameObject[4];
        for (int i = 0; i < 3; i++)
        {
            Random[i] = Obstacle(Mobs[i], 5 + i, 2, 2);
        }
        GameObject count = Make("RandomCount", null, false);
        count.AddComponent<RandomCountController>().time = Build.Obj<BaPK.LabelGui>("Time", count);
        Random[3] = count;
    }

    /// <summary>
    /// An obstacle (tag Tree) with its TreeData row; the box covers the w x h plots it stands on
    /// (centred on them) and reaches no neighbouring plot.
    /// </summary>
    static GameObject Obstacle(string name, int iD, int w, int h)
    {
        GameObject go = Make(name, "Tree");
        go.AddComponent<TreeController>().iD = iD;
        Box(go, 0.64f * w - 0.14f, 0.64f * h - 0.14f);
        return go;
    }

    // ---- SoundPool: clips by name; AudioSourceController loads 16 click, 17 buy, else CharacterAttack/<id>.
    static void BuildSoundPool()
    {
        string[] named = { "Click", "Buy", "Build", "MonsterOut", "TemoHurt", "Upgrade", "Sell", "TowerBullet" };
        Sound = new GameObject[named.Length + 16];
        for (int i = 0; i < Sound.Length; i++)
        {
            string name = i < named.Length ? named[i] : (i - named.Length).ToString();
            GameObject go = Make(name, null, false);
            go.AddComponent<AudioSource>();
            go.AddComponent<AudioSourceController>().idAudio = i < named.Length ? 16 + i : i - named.Length;
            Sound[i] = go;
        }
    }

    // ---- Resources.Load prefabs
    static void BuildResources()
    {
        // Map obstacles made by CreateOneType (type 1: one plot, type 2: two by two) and their TreeData rows.
        Engine.AddResource("Prefabs/Maps/Flag", Obstacle("Flag", 0, 1, 1));
        Engine.AddResource("Prefabs/Maps/Torch", Obstacle("Torch", 1, 1, 1));
        Engine.AddResource("Prefabs/Maps/BomB", Obstacle("BomB", 2, 1, 1));
        Engine.AddResource("Prefabs/Maps/Well_1", Obstacle("Well_1", 3, 2, 2));
        Engine.AddResource("Prefabs/Maps/Well_2", Obstacle("Well_2", 4, 2, 2));
        // Tree_N footprints as CreateTreeController offsets them: 3 is one wide two high, 6 two wide
        // one high, 7 and 8 two by two, the others one plot.
        int[,] size = { { 1, 1 }, { 1, 1 }, { 1, 2 }, { 1, 1 }, { 1, 1 }, { 2, 1 }, { 2, 2 }, { 2, 2 } };
        for (int n = 1; n <= 8; n++)
        {
            Engine.AddResource("Prefabs/Trees/Tree_" + n, Obstacle("Tree_" + n, 7 + n, size[n - 1, 0], size[n - 1, 1]));
        }

        // The map tower: fires on its own, stands on two by two plots, can be sold.
        GameObject tower = Make("Tower", "Tower", true, ("TowerNomal", 0.5f, "EventEndAnimation"), ("NewAnimation", 0.4f, "EventEndAnimation"));
        tower.AddComponent<TowerController>();
        tower.AddComponent<CircleCollider2D>();
        Box(Build.Obj("Select", tower, 0, 0, "SelectCharacter"), 1f, 1f);
        Engine.AddResource("Prefabs/Maps/Tower", tower);

        GameObject timo = Make("Timo", null, true, ("Full", 1f, null), ("Be_Hit", 0.5f, null));
        timo.AddComponent<TimoController>();
        Engine.AddResource("Prefabs/Maps/Timo", timo);
        Engine.AddResource("Prefabs/Maps/Sphere", Make("Sphere"));

        // One buy button per picked hero on the buy board.
        GameObject button = Make("ButtonBuyOneHero");
        button.AddComponent<ItemButton>().coin = Build.Label("Coin", button, 0, -0.3f);
        Engine.AddResource("Images/Map/Button/BuyTower/HeroButton/ButtonBuyOneHero", button);
    }
}

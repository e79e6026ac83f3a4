using UnityEngine;
using B = Build;

/// <summary>
/// Builds the GamePlay scene as Unity would load it: ReadXML first (the others read what its Start
/// loads), the HUD, the count-down, the spawners, the buy board and the upgrade panel, the pause
/// menu, notice, result and loading panels, the skill buttons, the pools, and last the controller
/// (which creates the level's map from Resources in its Start). The field is 15 x 10 plots of 0.64
/// from (0, 0) down to (9.6, -6.4); the HUD sits at the right and below.
/// </summary>
public static class GamePlayScene
{
    /// <summary>Parking spot of the panels that are "hidden" by moving them away (board, marks, range).</summary>
    const float Away = 30f;

    public static void Build()
    {
        Prefabs.Ensure();
        Maps.Ensure();

        ReadXML read = B.Obj<ReadXML>("ReadXML");
        read.characterDataXml = B.Data("CharacterData");
        read.monsterDataXml = B.Data("MonsterData");
        read.treeDataXml = B.Data("TreeData");
        read.bulletDataXml = B.Data("BulletData");
        read.listTextAsset = new TextAsset[Maps.Count];
        for (int i = 0; i < Maps.Count; i++)
        {
            read.listTextAsset[i] = B.Data("Level" + i);
        }

        Camera camera = B.Obj<Camera>("Main Camera", null, 6.4f, -4f, "MainCamera");
        camera.orthographicSize = 4;

        Hud();
        CountDown();
        B.Obj<CreatEnemy>("CreatEnemy");
        B.Obj<CreatTower>("CreatTower");
        BuyBoard();
        UpgradePanel();
        GameObject[] panels = Panels();
        SkillButtons();
        Animator effect = B.Obj<Animator>("EffectSkill", null, 4.8f, -3.2f, null, false);
        foreach (string state in new[] { "Blue", "Red", "Purple", "Yellow", "Bosss" })
        {
            effect.AddClip(state, 1f, "EndAnimation");
        }
        effect.gameObject.AddComponent<SpriteRenderer>();
        EffectSkillController effectSkill = effect.gameObject.AddComponent<EffectSkillController>();
        Pools();
        ContainEnemy contain = B.Obj<ContainEnemy>("ContainEnemy");

        GameObject controllerObject = B.Obj("GamePlayController");
        controllerObject.AddComponent<AudioSource>();
        GamePlayController controller = controllerObject.AddComponent<GamePlayController>();
        controller.menu = panels[0];
        controller.notice = panels[1];
        controller.winLose = panels[2];
        controller.loading = panels[3];
        controller.containEnemyPre = contain.transform;
        controller.effectSkill = effectSkill;
    }

    /// <summary>The HUD (MenuGamePlay) at the origin, so hand and heart local positions are world ones.</summary>
    static void Hud()
    {
        GameObject root = B.Obj("MenuGamePlay");
        MenuGamePlay hud = root.AddComponent<MenuGamePlay>();
        hud.coinAll = B.Label("Coin", root, 10.4f, -0.5f);
        hud.turn = B.Label("Turn", root, 10.4f, -1.1f);
        hud.timeOut = B.Label("Time", root, 10.4f, -1.7f);
        // The heart is moved onto the map's "traitim" mark by CreateBlocked.
        GameObject heart = B.Sprite("Heart", root, null, 10.4f, -2.3f).gameObject;
        hud.heartObject = heart.transform;
        hud.heartLabelGui = B.Label("Hearts", heart);
        hud.listItem = new GameObject[4];
        hud.listObject = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject slot = B.Sprite("Item" + i, root, null, 0.5f + 0.8f * i, -7.2f, false).gameObject;
            hud.listObject[i] = slot;
            hud.listItem[i] = B.Sprite("Icon", slot).gameObject;
        }
        hud.hand = B.Sprite("Hand", root, null, 0, 0, false).gameObject;
    }

    static void CountDown()
    {
        Animator animator = B.Obj<Animator>("CountDown", null, 4.8f, -3.2f);
        animator.AddClip("CountDown", 3f, "EndCountDown");
        animator.gameObject.AddComponent<SpriteRenderer>();
        animator.gameObject.AddComponent<CountDownController>();
    }

    /// <summary>The buy board (its hero buttons come in at the end of the count-down) and the plot mark.</summary>
    static void BuyBoard()
    {
        BuyButton board = B.Obj<BuyButton>("BuyButton", null, Away, 0);
        board.backGround = B.Sprite("BackGround", board.gameObject).gameObject;
        B.Obj<SpriteRenderer>("SelectLandView", null, Away, 2).gameObject.AddComponent<SelectLandView>();
        GameObject target = B.Obj("TargetController", null, Away, 4);
        B.Sprite("Mark", target);
        target.AddComponent<TargetController>();
    }

    /// <summary>The range circle (scaled to a radius of 1 at scale 1) and the upgrade / sell panel beside it.</summary>
    static void UpgradePanel()
    {
        Range range = B.Obj<Range>("Range", null, Away, 6);
        range.gameObject.AddComponent<SpriteRenderer>();
        GameObject panel = B.Obj("Upgarde", null, Away, 8);
        panel.AddComponent<Upgarde>();
        UpgradeButton upgrade = B.Obj<UpgradeButton>("UpgradeButton", panel, 0, 1.1f);
        upgrade.gameObject.AddComponent<SpriteRenderer>();
        upgrade.sprite = new[] { Img("Upgrade"), Img("UpgradeDeny"), Img("UpgradeMax") };
        upgrade.labelUpgrade = B.Label("Label", upgrade.gameObject, 0, -0.25f);
        SellButton sell = B.Obj<SellButton>("SellButton", panel, 0, -0.8f);
        sell.gameObject.AddComponent<SpriteRenderer>();
        sell.labelSell = B.Label("Label", sell.gameObject, 0, -0.25f);
    }

    static Sprite Img(string name)
    {
        return Resources.Load<Sprite>("Images/Map/Button/" + name);
    }

    /// <summary>Pause, speed and menu buttons, then the menu, notice, result and loading panels (all inactive).</summary>
    static GameObject[] Panels()
    {
        PauseContinewBt pause = B.Obj<PauseContinewBt>("Pause", null, 10.2f, -3.2f);
        pause.gameObject.AddComponent<SpriteRenderer>();
        pause.imgNomal = Img("Pause");
        pause.imgFocus = Img("Continue");
        SpeedButton speed = B.Obj<SpeedButton>("Speed", null, 11f, -3.2f);
        speed.gameObject.AddComponent<SpriteRenderer>();
        speed.imgNomal = Img("Speed1");
        speed.imgFocus = Img("Speed2");
        B.Sprite("MenuButton", null, null, 11.8f, -3.2f).gameObject.AddComponent<MenuButon>();

        GameObject menu = B.Sprite("Menu", null, null, 4.8f, -3.2f, false).gameObject;
        EndButtons(menu);

        GameObject notice = B.Sprite("Notice", null, null, 4.8f, -3.2f, false).gameObject;
        B.Sprite("OK", notice, null, 0, -1f).gameObject.AddComponent<ButtonNoticeInGameController>();

        GameObject result = B.Sprite("WinLose", null, null, 4.8f, -3.2f, false).gameObject;
        WinLoseController winLose = result.AddComponent<WinLoseController>();
        winLose.member = new[] { B.Sprite("Win", result, null, 0, 1.5f).gameObject, B.Sprite("Lose", result, null, 0, 1.5f).gameObject };
        string[] labels = { "TimeResult", "MoneyResult", "MinionResult", "BossResult" };
        winLose.memberGui = new EvmeTo.LabelGui[labels.Length];
        for (int i = 0; i < labels.Length; i++)
        {
            winLose.memberGui[i] = B.Label(labels[i], result, 0.5f, 0.6f - 0.5f * i);
        }
        WinViewStar stars = result.AddComponent<WinViewStar>();
        stars.starArray = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            stars.starArray[i] = B.Sprite("Star" + i, result, null, -0.8f + 0.8f * i, 2.3f).gameObject;
        }
        EndButtons(result);

        GameObject loading = B.Sprite("Loading", null, null, 4.8f, -3.2f, false).gameObject;
        loading.AddComponent<LoadingScene>();
        return new[] { menu, notice, result, loading };
    }

    /// <summary>ButtonWinLose 1 (to the title), 2 (replay), 3 (to the map select).</summary>
    static void EndButtons(GameObject panel)
    {
        string[] names = { "Home", "Replay", "Maps" };
        for (int i = 0; i < names.Length; i++)
        {
            B.Sprite(names[i], panel, null, -1.2f + 1.2f * i, -1.8f).gameObject.AddComponent<ButtonWinLose>().idButton = i + 1;
        }
    }

    /// <summary>ButtonSkillInMenu 10..13 along the bottom; 10..12 run a 15 s count-down bar.</summary>
    static void SkillButtons()
    {
        for (int id = 10; id <= 13; id++)
        {
            GameObject go = B.Sprite("Skill" + id, null, null, 6.6f + 0.85f * (id - 10), -6.9f).gameObject;
            ButtonSkillInMenu skill = go.AddComponent<ButtonSkillInMenu>();
            skill.idSkill = id;
            skill.countSkill = B.Label("Count", go, 0.25f, -0.25f);
            if (id < 13)
            {
                skill.timeSkill = B.Label("TimeSkill", go);
                skill.countDown = B.Sprite("CountDown", go).gameObject;
                skill.texture = new Texture2D(71, 76);
            }
        }
    }

    /// <summary>The pools under one parent at the origin (shots are placed by local position under it).</summary>
    static void Pools()
    {
        GameObject pools = B.Obj("Pools");
        B.Obj<BulletPool>("BulletPool", pools).objectPrefabs = Prefabs.Bullet;
        B.Obj<TowerPool>("TowerPool", pools).objectPrefabs = Prefabs.Tower;
        B.Obj<MonsterPool>("MonsterPool", pools).objectPrefabs = Prefabs.Monster;
        B.Obj<RandomPool>("RandomPool", pools).objectPrefabs = Prefabs.Random;
        B.Obj<SoundPool>("SoundPool", pools).objectPrefabs = Prefabs.Sound;
        B.Obj<EffectPool>("EffectPool", pools).objectPrefabs = Prefabs.Effect;
    }
}

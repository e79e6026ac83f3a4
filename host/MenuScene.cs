/*
 * Builds the menu scene's objects in code. MenuController sits at the root and gets the hero, item
 * and dialog XML assets. Its member array holds the five screens in a fixed order: title, world,
 * map select, shop and loading. The hand, in-app, dialog and first-offer panels go into separate
 * fields. Title and Shop are created active and every other panel starts inactive. Each helper
 * returns the root of the panel it builds, and several screens give child arrays to their scripts
 * in an order that matches the ids set on buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using B = global::Build;

/// <summary>
/// Builds the `Menu` scene in code: the objects, components, names, tags, child order and field
/// values that the menu scripts read (shared/INVENTORY.md, Scene `Menu`). Sprites and sounds are
/// blank placeholders. Objects that a player clicks have unique names or short paths:
/// Title: Play. World: Region0..2, HeroShop, ItemShop, BuyDiamonds, AddDiamonds, More/MoreToggle.
/// Map select: Small0/0..2 (maps), HeroTab, ItemTab, HeroBoard/0..7, ItemBoard/0..13, Slots/Slot0..4,
/// Start, Back. Shop: HeroIcons/0..7, HeroBuy/0..7, ItemIcons/0..13, BuyItem, ShopHeroTab,
/// ShopItemTab, ShopClose. Dialog: OK, Close. First-time offer: NoThanks, GetPack.
/// </summary>
public static class MenuScene
{
    /// <summary>
    /// Inside this class the name Build means this method, so the helper class is reached through
    /// the alias B, which the using line binds with global::. The array initializer calls Title,
    /// World, MapSelect, Shop and Loading left to right, and that fixes the order in which their
    /// roots are created.
    /// </summary>
    public static void Build()
    {
        MenuController menu = B.Obj<MenuController>("Menu");
        menu.gameObject.AddComponent<AudioSource>();
        menu.heroInfor = B.Data("HeroInfor");
        menu.itemInforXml = B.Data("ItemInfor");
        menu.dialogXml = B.Data("Dialog");

        B.Obj<AudioSource>("SoundMenu").gameObject.AddComponent<EffectSoundMenu>();
        B.Obj<AudioSource>("SoundHero").gameObject.AddComponent<SoundSelectCharacter>();

        menu.member = new GameObject[] { Title(), World(), MapSelect(), Shop(), Loading() };
        menu.hand = B.Sprite("Hand", null, "Images/Menu/Hand", 0, 0, false).gameObject;
        menu.inAppPurchase = InApp();
        menu.dialog = Dialog();
        menu.itemFirst = FirstOffer();
    }

    static GameObject Title()
    {
        GameObject title = B.Obj("Title");
        B.Sprite("Background", title, "Images/Menu/Title/Background");
        // global:: picks the program's Button class rather than UnityEngine.UI.Button, which the
        // using directive also brings in. Play has id 1.
        B.Obj<global::Button>("Play", title, 0, -2.5f).id = 1;
        // The Hour and Minute sprites are children of Clock, and their transforms are given to
        // ClockController as hour and minius.
        ClockController clock = B.Obj<ClockController>("Clock", title, 4.5f, 2.5f);
        clock.hour = B.Sprite("Hour", clock.gameObject, "Images/Menu/Title/Hour").transform;
        clock.minius = B.Sprite("Minute", clock.gameObject, "Images/Menu/Title/Minute").transform;
        return title;
    }

    static GameObject World()
    {
        GameObject world = B.Obj("World", null, 0, 0, null, false);
        B.Sprite("Background", world, "Images/Menu/World/Background");
        // Region i sits at (regionX[i], regionY[i]) and gets idButton i. For example, Region2 is
        // at (4.5, 2.5) with id 2.
        float[] regionX = { -1.7f, 1.5f, 4.5f };
        float[] regionY = { -2.61f, 0.5f, 2.5f };
        for (int i = 0; i < 3; i++)
        {
            SpriteRenderer region = B.Sprite("Region" + i, world, null, regionX[i], regionY[i]);
            region.gameObject.AddComponent<SelectMapButton>().idButton = i;
        }
        // The ids 0, 1 and 2 follow the order of the names, and the sprite paths Button0 to
        // Button2 follow the same index.
        string[] names = { "HeroShop", "ItemShop", "BuyDiamonds" };
        float[] x = { 2.1f, 3.6f, 5.1f };
        for (int i = 0; i < 3; i++)
        {
            SpriteRenderer sr = B.Sprite(names[i], world, "Images/Menu/World/Button" + i, x[i], -3.65f);
            sr.gameObject.AddComponent<ButtonFuntion>().id = i;
        }
        B.Sprite("AddDiamonds", world, "Images/Menu/World/AddDiamonds", 5.5f, 3.5f).gameObject.AddComponent<AddCoinButon>();
        GameObject more = B.Obj("More", world, -5.5f, -3.5f);
        Animator animator = more.AddComponent<Animator>();
        // Nomal lasts 1 s with no event. Open and Close each last 0.5 s and carry the event name
        // EndAnmation, spelled as it stands.
        animator.AddClip("Nomal", 1f);
        animator.AddClip("Open", 0.5f, "EndAnmation");
        animator.AddClip("Close", 0.5f, "EndAnmation");
        more.AddComponent<MoreButtonController>();
        B.Sprite("MoreToggle", more, "Images/Menu/World/More").gameObject.AddComponent<MoreButtonChildController>().idButton = 0;
        return world;
    }

    static GameObject MapSelect()
    {
        GameObject root = B.Obj("MapSelect", null, 0, 0, null, false);
        SelectMap selectMap = root.AddComponent<SelectMap>();

        // Small maps: region i holds levels 9i..9i+8; only the three levels of region 0 exist.
        ChoseMapController maps = B.Obj<ChoseMapController>("Maps", root);
        // Small0 to Small2 are made for the three regions, but the loop below puts map buttons
        // only under Small0.
        maps.member = new GameObject[3];
        for (int r = 0; r < 3; r++)
        {
            maps.member[r] = B.Sprite("Small" + r, maps.gameObject, "Images/Menu/SelectMap/ChoseMap/" + r).gameObject;
        }
        float[] mapX = { 0.52f, 2.5f, 4.4f };
        float[] mapY = { -3.76f, -1.5f, 0.8f };
        for (int i = 0; i < 3; i++)
        {
            // The buttons are named "0" to "2", so their paths are Small0/0 to Small0/2.
            SpriteRenderer map = B.Sprite(i.ToString(), maps.member[0], null, mapX[i], mapY[i]);
            map.gameObject.AddComponent<ButtonChoseMap>();
            // Each map button gets an inactive Character child with two clips and an inactive Star
            // child, tagged "Character" and "Star", plus a Label tagged "Label". All three map
            // buttons have the same names and tags.
            GameObject character = B.Obj("Character", map.gameObject, 0, 0.4f, "Character", false);
            character.AddComponent<SpriteRenderer>();
            Animator animator = character.AddComponent<Animator>();
            animator.AddClip("Lv3", 1f);
            animator.AddClip("Win_003", 1f);
            character.AddComponent<CharacterMapMenu>();
            B.Obj<SpriteRenderer>("Star", map.gameObject, 0, -0.4f, "Star", false);
            B.Obj<EvmeTo.LabelGui>("Label", map.gameObject, 0, 0, "Label");
        }
        maps.effectUnlockMap = B.Sprite("UnlockEffect", maps.gameObject, "Images/Menu/SelectMap/UnlockEffect", 0, 0, false).gameObject;

        // Loadout board: hero and item boards with their tabs, the slot bar, Start and Back.
        GameObject boardGo = B.Obj("Board", root, 0, 0, null, false);
        BoardController board = boardGo.AddComponent<BoardController>();
        board.img = new Sprite[4];
        for (int i = 0; i < 4; i++)
        {
            // The index gives the file name: img[0] is Tab0_0, img[1] Tab0_1, img[2] Tab1_0 and
            // img[3] Tab1_1.
            board.img[i] = Resources.Load<Sprite>("Images/Menu/SelectMap/Board/Tab" + (i / 2) + "_" + (i % 2));
        }
        SpriteRenderer heroTab = B.Sprite("HeroTab", boardGo, null, -1.92f, 2.06f);
        heroTab.gameObject.AddComponent<TabButton>().id = 0;
        SpriteRenderer itemTab = B.Sprite("ItemTab", boardGo, null, 1.92f, 2.06f);
        itemTab.gameObject.AddComponent<TabButton>().id = 1;
        // The order is hero tab then item tab, matching the TabButton ids 0 and 1.
        board.button = new GameObject[] { heroTab.gameObject, itemTab.gameObject };

        listBoardHero heroes = B.Obj<listBoardHero>("HeroBoard", boardGo);
        heroes.listSpriteRenderer = new SpriteRenderer[8];
        for (int i = 0; i < 8; i++)
        {
            // Four heroes per row: the column is i % 4 and the row is i / 4. For example, hero 5
            // sits at (-0.74, -0.71).
            SpriteRenderer sr = B.Sprite(i.ToString(), heroes.gameObject, null, -1.94f + 1.2f * (i % 4), 0.69f - 1.4f * (i / 4));
            ButtonSelectHerro button = sr.gameObject.AddComponent<ButtonSelectHerro>();
            button.tick = B.Sprite("Tick", sr.gameObject, "Images/Menu/SelectMap/Tick", 0, 0, false).gameObject;
            heroes.listSpriteRenderer[i] = sr;
        }
        ListBoardItem items = B.Obj<ListBoardItem>("ItemBoard", boardGo);
        items.listSpriteRenderer = new SpriteRenderer[14];
        for (int i = 0; i < 14; i++)
        {
            // Seven items per row, scaled 1.3. For example, item 9 is in column 2 of row 1, at
            // (-0.83, -0.51).
            SpriteRenderer sr = B.Sprite(i.ToString(), items.gameObject, null, -2.63f + 0.9f * (i % 7), 0.69f - 1.2f * (i / 7));
            sr.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            ButtonSelectItem button = sr.gameObject.AddComponent<ButtonSelectItem>();
            button.tick = B.Sprite("Tick", sr.gameObject, "Images/Menu/SelectMap/Tick", 0, 0, false).gameObject;
            items.listSpriteRenderer[i] = sr;
        }
        // board.member lists the hero board then the item board, the same order as the tab ids.
        board.member = new GameObject[] { heroes.gameObject, items.gameObject };

        ItemListBoard slots = B.Obj<ItemListBoard>("Slots", boardGo, 0, -2.2f);
        slots.listSpriteRenderer = new SpriteRenderer[5];
        // The five slots lie at x = -2.4, -1.2, 0, 1.2 and 2.4, with idButton 0 to 4.
        for (int i = 0; i < 5; i++)
        {
            SpriteRenderer sr = B.Sprite("Slot" + i, slots.gameObject, "Images/Menu/SelectMap/Icon/Item_Slot", -2.4f + 1.2f * i, 0);
            sr.gameObject.AddComponent<ButtonItemListBoard>().idButton = i;
            slots.listSpriteRenderer[i] = sr;
        }
        StartGame start = B.Obj<StartGame>("Start", boardGo, 4.8f, -3.3f);
        // The SpriteRenderer is added here and stored, so StartGame gets both the renderer and its
        // two sprites, Start_0 and Start_1.
        start.spriteRenderer = start.gameObject.AddComponent<SpriteRenderer>();
        start.sprites = new Sprite[] { Resources.Load<Sprite>("Images/Menu/SelectMap/Start_0"), Resources.Load<Sprite>("Images/Menu/SelectMap/Start_1") };
        B.Sprite("Back", boardGo, "Images/Menu/SelectMap/Back", -4.8f, -3.3f).gameObject.AddComponent<BackButton>();

        selectMap.member = new GameObject[] { maps.gameObject, boardGo };
        return root;
    }

    static GameObject Shop()
    {
        // Active at load, so that ShopController.Awake has fetched its panels before anything calls
        // it (the paid reward refreshes the shop even if it was never opened); MenuController.Start
        // hides it again before any shop script's Start runs.
        GameObject root = B.Obj("Shop");
        ShopController shop = root.AddComponent<ShopController>();
        // The eleven entries are filled by index below, so the order of the entries is the order
        // of the indices.
        shop.member = new GameObject[11];

        // [0] the hero grid: icons (ButtonShopHerro "i"), buy buttons (ButtonBuyHerro "i"), costs, names.
        ListShopHero heroList = B.Obj<ListShopHero>("HeroList", root);
        GameObject icons = B.Obj("HeroIcons", heroList.gameObject);
        GameObject buys = B.Obj("HeroBuy", heroList.gameObject);
        GameObject costs = B.Obj("HeroCost", heroList.gameObject);
        GameObject names = B.Obj("HeroNames", heroList.gameObject);
        heroList.listSpriteRenderer = new SpriteRenderer[8];
        heroList.listButtonBuyHerro = new GameObject[8];
        heroList.listCost = new EvmeTo.LabelGui[8];
        heroList.listCostLabel = new GameObject[8];
        heroList.listName = new EvmeTo.LabelGui[8];
        for (int i = 0; i < 8; i++)
        {
            // Four heroes per row. For example, hero 6 is at (2.2, 0.1). Its buy button and cost
            // label share a spot 0.76 below the icon, and its name sits 0.6 above.
            float x = -0.4f + 1.3f * (i % 4), y = 2.3f - 2.2f * (i / 4);
            SpriteRenderer icon = B.Sprite(i.ToString(), icons, null, x, y);
            icon.gameObject.AddComponent<ButtonShopHerro>();
            heroList.listSpriteRenderer[i] = icon;
            // Icons and buy buttons share the name i under different parents, so HeroIcons/3 and
            // HeroBuy/3 are different paths.
            SpriteRenderer buy = B.Sprite(i.ToString(), buys, "Images/Menu/Shop/Buy", x, y - 0.76f);
            buy.gameObject.AddComponent<ButtonBuyHerro>();
            heroList.listButtonBuyHerro[i] = buy.gameObject;
            heroList.listCost[i] = B.Label(i.ToString(), costs, x, y - 0.76f);
            // listCostLabel holds the objects of the same cost labels that listCost holds.
            heroList.listCostLabel[i] = heroList.listCost[i].gameObject;
            heroList.listName[i] = B.Label(i.ToString(), names, x, y + 0.6f);
        }
        shop.member[0] = heroList.gameObject;

        // [1] the big hero picture, one object per hero.
        ListShopIconHero pictures = B.Obj<ListShopIconHero>("HeroPicture", root, -4f, 1f);
        pictures.listHerro = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            pictures.listHerro[i] = B.Sprite(i.ToString(), pictures.gameObject, "Images/Menu/Shop/Icon/" + i).gameObject;
        }
        shop.member[1] = pictures.gameObject;

        // [2] three skill pictures.
        ListShopSkillHerro skills = B.Obj<ListShopSkillHerro>("HeroSkills", root, -4f, -2.5f);
        skills.listSpriteRenderer = new SpriteRenderer[3];
        for (int i = 0; i < 3; i++)
        {
            skills.listSpriteRenderer[i] = B.Sprite("Skill" + i, skills.gameObject, null, -0.8f + 0.8f * i, 0);
        }
        shop.member[2] = skills.gameObject;

        // [3] the hero panel, [4] the hero's data labels.
        shop.member[3] = B.Sprite("HeroPanel", root, "Images/Menu/Shop/HeroPanel", -4f, 0).gameObject;
        DataHero dataHero = B.Obj<DataHero>("HeroData", root, -4f, -1f);
        dataHero.member = new EvmeTo.LabelGui[]
        {
            B.Label("Name", dataHero.gameObject, 0, 0.6f),
            B.Label("Dame", dataHero.gameObject, 0, 0.2f),
            B.Label("Speed", dataHero.gameObject, 0, -0.2f),
            B.Label("Ability", dataHero.gameObject, 0, -0.6f),
        };
        shop.member[4] = dataHero.gameObject;

        // [5] the item picture, [6] the item grid, [7] the item's data with the buy button.
        shop.member[5] = B.Sprite("ItemPicture", root, null, -4f, 1f).gameObject;
        ListShopItem itemList = B.Obj<ListShopItem>("ItemList", root);
        GameObject itemIcons = B.Obj("ItemIcons", itemList.gameObject);
        GameObject itemCosts = B.Obj("ItemCost", itemList.gameObject);
        itemList.listSpriteRenderer = new SpriteRenderer[14];
        itemList.listCostLabel = new EvmeTo.LabelGui[14];
        for (int i = 0; i < 14; i++)
        {
            // Six items per row across three rows, with items 12 and 13 alone on the last row. For
            // example, item 13 is at (0.7, -0.7).
            float x = -0.4f + 1.1f * (i % 6), y = 2.3f - 1.5f * (i / 6);
            SpriteRenderer icon = B.Sprite(i.ToString(), itemIcons, null, x, y);
            icon.gameObject.AddComponent<ButtonShopItem>();
            itemList.listSpriteRenderer[i] = icon;
            itemList.listCostLabel[i] = B.Label(i.ToString(), itemCosts, x, y - 0.6f);
        }
        shop.member[6] = itemList.gameObject;
        DataItem dataItem = B.Obj<DataItem>("ItemData", root, -4f, -1.5f);
        // These fields are UI Text components rather than LabelGui labels; show prints them from
        // their text.
        dataItem.member = new Text[]
        {
            B.Obj<Text>("Name", dataItem.gameObject, 0, 0.6f),
            B.Obj<Text>("Count", dataItem.gameObject, 0, 0.2f),
            B.Obj<Text>("Describe", dataItem.gameObject, 0, -0.4f),
        };
        SpriteRenderer buyItem = B.Sprite("BuyItem", dataItem.gameObject, "Images/Menu/Shop/Buy", 0.8f, -2.34f);
        buyItem.gameObject.AddComponent<ButtonBuyItem>();
        dataItem.buttonBuyItem = buyItem.gameObject;
        shop.member[7] = dataItem.gameObject;

        // [8] the frame: the two tabs, the diamond count and the close button.
        BackGroundShop frame = B.Obj<BackGroundShop>("ShopFrame", root);
        frame.heroTabSpriteRenderer = B.Sprite("ShopHeroTab", frame.gameObject, null, 1.5f, 2.9f);
        frame.heroTabSpriteRenderer.gameObject.AddComponent<TabButtonShop>().id = 0;
        frame.itemTabSpriteRenderer = B.Sprite("ShopItemTab", frame.gameObject, null, 3.5f, 2.9f);
        frame.itemTabSpriteRenderer.gameObject.AddComponent<TabButtonShop>().id = 1;
        frame.coinLabel = B.Label("ShopDiamonds", frame.gameObject, -1f, 3.6f);
        B.Sprite("ShopClose", frame.gameObject, "Images/Menu/Shop/Close", 6.08f, 2.9f).gameObject.AddComponent<ButtonBackShop>();
        shop.member[8] = frame.gameObject;

        // [9] the item highlight, [10] the hero highlight (both blink).
        shop.member[9] = B.Sprite("ItemHighlight", itemIcons, "Images/Menu/Shop/Highlight").gameObject;
        shop.member[9].AddComponent<HightlightEffect>();
        shop.member[10] = B.Sprite("HeroHighlight", icons, "Images/Menu/Shop/Highlight").gameObject;
        shop.member[10].AddComponent<HightlightEffect>();
        return root;
    }

    static GameObject Loading()
    {
        GameObject loading = B.Obj("Loading", null, 0, 0, null, false);
        // The loading screen starts inactive and shows the Images/Menu/Loading sprite.
        loading.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Images/Menu/Loading");
        loading.AddComponent<LoadingScene>();
        return loading;
    }

    /// <summary>The in-app panel, which the menu code never shows.</summary>
    static GameObject InApp()
    {
        GameObject inApp = B.Obj("InApp", null, 0, 0, null, false);
        InAppPurchaseController controller = inApp.AddComponent<InAppPurchaseController>();
        controller.coinLabel = B.Label("InAppDiamonds", inApp, 0, 2f);
        B.Sprite("InAppBuy", inApp, "Images/Menu/InApp/Buy").gameObject.AddComponent<BuyInApp>();
        B.Sprite("InAppBack", inApp, "Images/Menu/InApp/Back", 4f, 3f).gameObject.AddComponent<BackButtonInApp>();
        return inApp;
    }

    static GameObject Dialog()
    {
        GameObject dialog = B.Obj("Dialog", null, 0, 0, null, false);
        NoticeController notice = dialog.AddComponent<NoticeController>();
        // NoticeController.member holds the Title text first and the Notice text second.
        notice.member = new Text[]
        {
            B.Obj<Text>("Title", dialog, 0, 1f),
            B.Obj<Text>("Notice", dialog, 0, 0),
        };
        // OK has id 0 and Close has id 1, and both sit directly under Dialog.
        B.Sprite("OK", dialog, "Images/Menu/Dialog/OK", -1f, -1.2f).gameObject.AddComponent<ButtonNoticeController>().id = 0;
        B.Sprite("Close", dialog, "Images/Menu/Dialog/Close", 1f, -1.2f).gameObject.AddComponent<ButtonNoticeController>().id = 1;
        return dialog;
    }

    /// <summary>The first-time offer; ButtonFirstTime closes its parent, so both buttons are direct children.</summary>
    static GameObject FirstOffer()
    {
        GameObject offer = B.Obj("FirstOffer", null, 0, 0, null, false);
        B.Sprite("Offer", offer, "Images/Menu/FirstOffer/Offer");
        // NoThanks has id 0 and GetPack has id 1.
        B.Sprite("NoThanks", offer, "Images/Menu/FirstOffer/Close", 3f, 2.5f).gameObject.AddComponent<ButtonFirstTime>().id = 0;
        B.Sprite("GetPack", offer, "Images/Menu/FirstOffer/Buy", 0, -2f).gameObject.AddComponent<ButtonFirstTime>().id = 1;
        return offer;
    }
}

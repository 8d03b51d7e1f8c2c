// The host's scenes, built in code in the shape the scripts index: each scene's objects go under
// one inactive root named "Scene", every field is wired, and then the root is woken. Buttons are
// objects with a Text label; a player presses them by calling the public method on the script's
// object (see the README). Scenes that are not listed here load empty.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Build(string scene)
    {
        // The root stays inactive while the builder adds and wires children, and is activated only
        // after the switch. A scene name with no case leaves just the empty root.
        GameObject root = new GameObject("Scene");
        root.SetActive(false);
        switch (scene)
        {
            case "TitleScreen": TitleScreenScene(root); break;
            case "SelectFirstDeck": SelectFirstDeckScene(root); break;
            case "Stages": StagesScene(root); break;
            case "BattleDemo": BattleScene(root); break;
        }
        root.SetActive(true);
    }

    // ---- building blocks ----

    public static GameObject Obj(string name, GameObject parent, bool active = true, float x = 0, float y = 0)
    {
        // Parent is set first, then the position relative to it, then the active flag; x and y are
        // local, and z is always 0.
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(GameObject go) where T : Component, new()
    {
        return go.AddComponent<T>();
    }

    public static Text Label(string name, GameObject parent, string text, bool active = true, float x = 0, float y = 0)
    {
        Text label = Add<Text>(Obj(name, parent, active, x, y));
        // Many fields below pass an empty string here, so the label starts blank.
        label.text = text;
        return label;
    }

    public static SpriteRenderer Sprite(string name, GameObject parent, string icon, bool active = true, float x = 0, float y = 0)
    {
        SpriteRenderer sprite = Add<SpriteRenderer>(Obj(name, parent, active, x, y));
        // Sprites come from Assets.Icon, so every use of one icon name shares one Sprite object.
        sprite.sprite = Assets.Icon(icon);
        return sprite;
    }

    static LoadingScreen Loading(GameObject root)
    {
        // The LoadingScreen script sits on an active object, while its panel, with a label and a
        // slider, starts hidden.
        LoadingScreen loading = Add<LoadingScreen>(Obj("LoadingScreen", root));
        loading.parent = Obj("LoadingPanel", root, false);
        Label("Label", loading.parent, "Loading...");
        loading.slider = Add<Slider>(Obj("Slider", loading.parent));
        return loading;
    }

    /// <summary>A chain of Dialogue pages (name, speaker, message), the first one shown.</summary>
    static GameObject Dialogues(string name, GameObject parent, bool active, params string[] pages)
    {
        // pages is read in threes, so its length must be a multiple of three, and only the first
        // page starts active. Each page's Name and Message labels start empty and its portrait
        // shows the blank sprite; the speaker and message are kept only on the Dialogue.
        GameObject chain = Obj(name, parent, active);
        for (int i = 0; i < pages.Length; i += 3)
        {
            GameObject page = Obj(pages[i], chain, i == 0);
            Dialogue dialogue = Add<Dialogue>(page);
            dialogue.nameChar = pages[i + 1];
            dialogue.bodyMessage = pages[i + 2];
            dialogue.charSprite = Assets.Blank;
            dialogue.nameCharText = Label("Name", page, "");
            dialogue.bodyMessageText = Label("Message", page, "");
            dialogue.SpriteObj = Obj("Sprite", page);
            Add<SpriteRenderer>(dialogue.SpriteObj).sprite = Assets.Blank;
        }
        return chain;
    }

    // ---- scenes ----

    static void TitleScreenScene(GameObject root)
    {
        Label("Title", root, "Card Battle");
        TitleScreen title = Add<TitleScreen>(Obj("TitleScreen", root));
        Label("StartButton", root, "Play");
        title.CreateButton = Label("CreateButton", root, "Create Account").gameObject;
        title.LoginButton = Label("LoginButton", root, "Login").gameObject;
        // The account input panel and the Confirm button start hidden, while Login and Create
        // Account are visible.
        title.inputPanel = Obj("InputPanel", root, false);
        Label("UserNameLabel", title.inputPanel, "User name:");
        title.userNameText = Label("UserName", title.inputPanel, "");
        Label("EmailLabel", title.inputPanel, "E-mail:");
        title.emailText = Label("Email", title.inputPanel, "");
        Label("PassLabel", title.inputPanel, "Password:");
        title.passText = Label("Pass", title.inputPanel, "");
        // activeText is the same Text object as userNameText.
        title.activeText = title.userNameText;
        title.confimButton = Label("ConfirmButton", root, "Confirm", false).gameObject;
        Loading(root);
    }

    static void SelectFirstDeckScene(GameObject root)
    {
        SelectFirstDeck select = Add<SelectFirstDeck>(Obj("SelectFirstDeck", root));
        // The three deck choices start hidden at x -5, 0 and 5, and the place holder sits below
        // them at y -3.
        select.veemonDeck = Label("VeemonDeck", root, "Veemon Deck", false, -5, 0).gameObject;
        select.hawkmonDeck = Label("HawkmonDeck", root, "Hawkmon Deck", false, 0, 0).gameObject;
        select.armadillomonDeck = Label("ArmadillomonDeck", root, "Armadillomon Deck", false, 5, 0).gameObject;
        select.placeHolder = Obj("DeckPlace", root, true, 0, -3);
        // Only this first dialogue chain is active at the start; the next two are built hidden and
        // handed to the script.
        Dialogues("Dialogo1", root, true,
            "Intro1", "Guide", "Welcome, tamer! Pets fight for you here, and they grow as they eat.",
            "Intro2", "Guide", "Every tamer starts with a deck. Let me show you three.");
        select.dialogo2 = Dialogues("Dialogo2", root, false,
            "Choose1", "Guide", "Each deck holds a pet and the egg that makes it stronger.",
            "Choose2", "Guide", "Pick the deck you like.");
        select.dialogo3 = Dialogues("Dialogo3", root, false,
            "Ready1", "Guide", "Your cards are ready. Off to the stages!");
        // The Slider is on the loading-cards object itself, with its label as a child.
        select.sliderLoadingCards = Obj("LoadingCards", root, false);
        Label("Label", select.sliderLoadingCards, "Loading cards...");
        Add<Slider>(select.sliderLoadingCards);
        Loading(root);
    }

    // ---- prefabs that scenes hand to their scripts ----

    static GameObject starsPrefab, winNewCardPrefab;

    static GameObject StarsPrefab()
    {
        // Built once and cached in a static field, so every later Stages scene gets the same
        // prefab.
        if (starsPrefab != null) return starsPrefab;
        starsPrefab = Engine.MakeAsset(new GameObject("Stars"));
        // Three inactive star sprites at x -1, 0 and 1 (i - 2 for i = 1 to 3), all at y 1.
        for (int i = 1; i <= 3; i++) Sprite("Star" + i, starsPrefab, "Star", false, i - 2, 1);
        return starsPrefab;
    }

    static GameObject WinNewCardPrefab()
    {
        // Cached the same way as StarsPrefab.
        if (winNewCardPrefab != null) return winNewCardPrefab;
        winNewCardPrefab = Engine.MakeAsset(new GameObject("WinNewCard"));
        Label("Title", winNewCardPrefab, "You won a new card!");
        Add<WinNewCard>(winNewCardPrefab).cardParentShow = Obj("CardShow", winNewCardPrefab);
        return winNewCardPrefab;
    }

    /// <summary>A notice that hides itself after a few seconds.</summary>
    static GameObject Notice(string name, GameObject parent, string text)
    {
        GameObject notice = Label(name, parent, text, false).gameObject;
        DestroiComTempo timer = Add<DestroiComTempo>(notice);
        timer.desativa = true;
        timer.tempo = 3;
        return notice;
    }

    static MusicManager Music(GameObject root)
    {
        MusicManager music = Add<MusicManager>(Obj("MusicManager", root));
        // Only the prepare-for-battle track starts active; the other three are built inactive.
        music.prepareForBattle = Track(music, "PrepareForBattle", true);
        music.battleMusic = Track(music, "BattleMusic", false);
        music.gameOver = Track(music, "GameOver", false);
        music.completarFase = Track(music, "CompletarFase", false);
        return music;
    }

    static GameObject Track(MusicManager music, string name, bool playing)
    {
        // Each track is a labelled object with its own AudioSource, and its active flag comes from
        // playing.
        GameObject track = Label(name, music.gameObject, "Music: " + name, playing).gameObject;
        Add<AudioSource>(track);
        return track;
    }

    static void Elements(GameObject parent)
    {
        // One inactive sprite per CardElement value, each named after its value and showing the
        // icon of that name.
        foreach (CardElement element in System.Enum.GetValues<CardElement>())
            Sprite(element.ToString(), parent, element.ToString(), false);
    }

    // ---- the stage map ----

    static void StagesScene(GameObject root)
    {
        // The music comes first, so its Start has loaded the sounds before the map's Start plays one.
        MusicManager music = Music(root);
        Toggle sound = Add<Toggle>(Label("SoundToggle", root, "Sound").gameObject);
        // The new toggle value is ignored; every change calls ToggleSound.
        sound.onValueChanged = on => music.ToggleSound();
        music.toggleSoundButton = sound;
        Add<Deck>(Obj("Deck", root));
        Bits bits = Add<Bits>(Obj("Bits", root));
        bits.BitsDisplayText = Label("BitsDisplay", root, "");
        // Built as a Notice, so it starts hidden and carries its own timer.
        bits.DontHaveEnoughBitsDisplay = Notice("NotEnoughBits", root, "You don't have enough Bits!");
        DialogoFirstEntry dialogues = Add<DialogoFirstEntry>(Obj("DialogoFirstEntry", root));
        // Both tutorial chains start hidden and are handed to DialogoFirstEntry.
        dialogues.FirstDialogo = Dialogues("FirstDialogo", root, false,
            "Map1", "Guide", "This is the stage map. Pick an open stage and enter it to battle.",
            "Map2", "Guide", "Win a stage to open the next one. Your deck is in the deck editor.");
        dialogues.DeckDialogo = Dialogues("DeckDialogo", root, false,
            "Deck1", "Guide", "Tap a card to look at it, then set it in your deck or remove it.");
        StageMap(root);
        DeckEditor(root);
        EggShop(root);
        FreeBattle(root);
        Loading(root);
    }

    static void StageMap(GameObject root)
    {
        StagesManager map = Add<StagesManager>(Obj("StagesManager", root));
        map.StarsPrefab = StarsPrefab();
        Label("PlayerLevelLabel", root, "Tamer level:");
        map.PlayerLevelText = Label("PlayerLevel", root, "");
        Stage previous = null;
        // Two worlds of four stages each. Only World1 starts active, and the World2 button starts
        // at half alpha.
        for (int w = 0; w < 2; w++)
        {
            GameObject world = Obj("World" + (w + 1), root, w == 0);
            map.WorldsList.Add(world);
            GameObject button = Label("World" + (w + 1) + "Button", root, "World " + (w + 1)).gameObject;
            Add<CanvasGroup>(button).alpha = w == 0 ? 1 : 0.5f;
            map.WorldsButton.Add(button);
            for (int i = 0; i < 4; i++)
            {
                // number runs 1 to 8 (world 2, i = 0 gives 5), and the nodes are named Stage01 to
                // Stage08, at x -6, -2, 2 and 6 within each world.
                int number = w * 4 + i + 1;
                GameObject node = Obj("Stage" + number.ToString("00"), world, true, i * 4 - 6, 0);
                Stage stage = Add<Stage>(node);
                stage.stageNumber = number;
                // Bonus experience rises by 10 per stage: 40 for stage 1, 110 for stage 8.
                stage.stageBonusExp = 30 + 10 * number;
                // Each stage points at the one built before it, across worlds too: stage 5 points
                // at stage 4, and stage 1 gets null and is the one set always open.
                stage.stageThatUnlockThis = previous;
                stage.alwaysOpen = number == 1;
                // Stage 3 is the only stage with a banned element (water), and stage 2 the only
                // one with a card prize (the Tentomon prefab); each stage has winsToUnlock 3.
                stage.BannedType = number == 3 ? CardElement.water : CardElement.none;
                stage.winsToUnlock = 3;
                stage.CardToWin = number == 2 ? Assets.CardNamed("Tentomon").gameObject : null;
                stage.stageNumberText = Label("Number", node, "");
                // Only the base sprite is active; icon, line and arrow start hidden.
                stage.baseSprite = Sprite("Base", node, "Node").gameObject;
                stage.sprite = Sprite("Icon", node, "Pet", false).gameObject;
                stage.linha = Sprite("Line", node, "Path", false).gameObject;
                stage.seta = Sprite("Arrow", node, "Selected", false).gameObject;
                previous = stage;
            }
        }
        map.enterStageButton = Label("EnterButton", root, "Enter Stage", false).gameObject;
        map.StageNumberText = Label("StageNumber", root, "");
        map.RestrictedText = Label("Restricted", root, "");
        map.elementParent = Obj("BannedElement", root);
        // One hidden icon per element under the banned-element parent.
        Elements(map.elementParent);
        GameObject mission = Obj("Mission", root);
        map.WinsMissionText = Label("WinsMission", mission, "");
        map.MissionPrizePlaceHolder = Obj("PrizePlace", mission, true, 3, 0);
        map.MissionPrizeLocked = Label("PrizeLocked", mission, "Locked").gameObject;
        map.GetCardMission = Label("PrizeUnlocked", mission, "Card unlocked!", false).gameObject;
        map.MissionToolTip = Notice("MissionToolTip", root, "Win this stage as many times as the mission asks to get this card.");
        map.BattleAnimationEnter = Label("BattleAnimation", root, "Battle!", false).gameObject;
        map.RestrictedShow = Notice("RestrictedShow", root, "Your deck holds a card of the restricted element!");
        Label("FreeBattleButton", root, "Free Battle");
        Label("DonateButton", root, "Donate");
    }

    static void DeckEditor(GameObject root)
    {
        // The whole editor panel starts hidden.
        GameObject panel = Obj("DeckEditor", root, false);
        EditDeck edit = Add<EditDeck>(Obj("EditDeck", panel));
        edit.CardsParent = Obj("Cards", panel);
        edit.CardPlaceHolder = new List<GameObject>();
        GameObject slots = Obj("Slots", panel);
        edit.NewCardParent = Obj("NewMarks", panel);
        edit.CardSetHighLightParent = Obj("InDeckMarks", panel);
        for (int i = 0; i < 10; i++)
        {
            // Ten slots in two rows of five: x = i % 5 * 4 - 8 gives -8, -4, 0, 4, 8, and y is 3
            // for slots 0 to 4 and -3 for 5 to 9. The New and InDeck marks for slot i share its
            // position, so index i in each of the three parents is the same place.
            float x = i % 5 * 4 - 8, y = i < 5 ? 3 : -3;
            edit.CardPlaceHolder.Add(Obj("Slot" + i, slots, true, x, y));
            Sprite("New" + i, edit.NewCardParent, "New", false, x, y);
            Sprite("InDeck" + i, edit.CardSetHighLightParent, "InDeck", false, x, y);
        }
        edit.foodsEvoInstantiated = new List<GameObject>();
        edit.FocusCardPlaceHolder = Obj("FocusPlace", panel, true, 0, 8);
        edit.PrevButton = Label("PrevButton", panel, "<").gameObject;
        edit.NextButton = Label("NextButton", panel, ">").gameObject;
        edit.SetCardButton = Label("SetButton", panel, "Set", false).gameObject;
        edit.RemoveCardButton = Label("RemoveButton", panel, "Remove", false).gameObject;
        edit.CancelFocusButton = Label("CancelButton", panel, "Cancel", false).gameObject;
        edit.CantSetCardIcon = Label("CantSet", panel, "Your level is too low for this card.", false).gameObject;
        edit.CantRemoveCardIcon = Label("CantRemove", panel, "A deck keeps more than 15 cards.", false).gameObject;
        edit.BlackGround = Obj("BlackGround", panel, false);
        // The trait popup is a Notice with empty text, and its name and effect labels are its
        // children.
        edit.TraitShowEffectParent = Notice("TraitPopup", panel, "");
        edit.TraitNameText = Label("TraitName", edit.TraitShowEffectParent, "");
        edit.TraitEffectText = Label("TraitEffect", edit.TraitShowEffectParent, "");
        Label("CollectionLabel", panel, "Collection:");
        edit.CollectionNumberText = Label("Collection", panel, "");
        Label("DeckLabel", panel, "Deck:");
        edit.DeckNumberText = Label("DeckCount", panel, "");
        edit.Page = Label("Page", panel, "");
        edit.EvoPlaceHolderParent = Obj("EvoPlaces", panel);
        edit.FoodsPlaceholderParent = Obj("EvoFoods", panel);
        // Six evolution places at x -10, -6, ..., 10 and y -9. Each has a hidden row of four
        // SpriteRenderers with no sprite, three units lower at y -12.
        for (int i = 0; i < 6; i++)
        {
            Sprite("Evo" + i, edit.EvoPlaceHolderParent, "Unknown", false, i * 4 - 10, -9);
            GameObject row = Obj("Foods" + i, edit.FoodsPlaceholderParent, false, i * 4 - 10, -12);
            for (int j = 0; j < 4; j++) Add<SpriteRenderer>(Obj("Food" + j, row, true, j, 0));
        }
        // The food icons that ShowCardEvoFoods copies: ones, tens, thousands, hundreds, no cost.
        GameObject icons = Obj("Icons", edit.FoodsPlaceholderParent, false);
        // Icons is created after the six food rows, so it is the seventh child of
        // FoodsPlaceholderParent. These five sprites are active inside that hidden parent.
        foreach (string food in new[] { "Meat", "Chicken", "Mush", "Rice", "AnyFood" }) Sprite(food, icons, food);
    }

    static void EggShop(GameObject root)
    {
        GameObject panel = Obj("EggShop", root, false);
        HatchEggManager hatch = Add<HatchEggManager>(Obj("HatchEggManager", panel));
        // Three egg places at x -5, 0 and 5.
        for (int i = 0; i < 3; i++) hatch.EggPlaceHolder.Add(Obj("EggPlace" + i, panel, true, i * 5 - 5, 0));
        hatch.EggsParent = Obj("Eggs", panel);
        // Parallel arrays: Yokomon and Tokomon cost 100, Motimon 150, Gigimon 200 and Nyaromon
        // 250.
        string[] eggs = { "Yokomon", "Tokomon", "Motimon", "Gigimon", "Nyaromon" };
        int[] prices = { 100, 100, 150, 200, 250 };
        for (int i = 0; i < eggs.Length; i++)
        {
            // Each egg node starts hidden. Its Hatched label also starts hidden, while the egg
            // sprite, buy button and price label are active inside it.
            GameObject node = Obj("Egg" + eggs[i], hatch.EggsParent, false);
            Egg egg = Add<Egg>(node);
            egg.EggPrice = prices[i];
            egg.egg = Sprite("Egg", node, "Egg").gameObject;
            // The card shown once hatched is a scene object under the pet's own name.
            egg.cardToUnlock = Object.Instantiate(Assets.CardNamed(eggs[i]), node.transform);
            egg.cardToUnlock.name = eggs[i];
            egg.cardToUnlock.DeactivateCard = true;
            egg.UnlockButton = Label("BuyButton", node, "Buy").gameObject;
            egg.BitPriceText = Label("Price", node, "");
            egg.cardPlaceHolder = Obj("CardPlace", node, true, 0, 2);
            egg.hatched = Label("Hatched", node, "Hatched!", false).gameObject;
        }
    }

    static void FreeBattle(GameObject root)
    {
        FreeBattlePrize prize = Add<FreeBattlePrize>(Obj("FreeBattlePrize", root));
        // The prize panel is a hidden child of the FreeBattlePrize object, not of the root.
        GameObject panel = Obj("PrizePanel", prize.gameObject, false);
        Label("Goal", panel, "Win free battles to get a card!");
        prize.slider = Add<Slider>(Obj("Slider", panel));
        prize.sliderProgressText = Label("Progress", panel, "");
        Label("ClaimButton", panel, "Claim");
        // goal is 3, and the prize card is the Kumamon prefab.
        prize.goal = 3;
        prize.prizeName = "FreeBattlePrize";
        prize.cardToUnlock = Assets.CardNamed("Kumamon").gameObject;
        prize.WinNewCardPrefab = WinNewCardPrefab();
        prize.FreeBattleMissionButton = Label("FreeBattleMissionButton", root, "Free Battle Mission").gameObject;
    }

    // ---- the battle ----

    static readonly Dictionary<string, GameObject> battlePrefabs = new Dictionary<string, GameObject>();

    /// <summary>
    /// A battle prefab, built on first use: an icon (or a Text when text is given) that removes
    /// itself after seconds, with what build adds to it.
    /// </summary>
    static GameObject Effect(string name, float seconds, string text = null, bool active = true, System.Action<GameObject> build = null)
    {
        // Cached by name for the whole run: a later call with the same name returns the first
        // prefab and ignores its other arguments, so every battle load reuses the same prefabs.
        if (battlePrefabs.TryGetValue(name, out GameObject prefab)) return prefab;
        prefab = Engine.MakeAsset(new GameObject(name));
        // A prefab gets either an icon sprite named after it or a Text, never both.
        if (text == null) Add<SpriteRenderer>(prefab).sprite = Assets.Icon(name);
        else Add<Text>(prefab).text = text;
        // seconds of 0 adds no DestroiComTempo.
        if (seconds > 0) Add<DestroiComTempo>(prefab).tempo = seconds;
        // build runs before the active flag is applied, so its children go in whatever state the
        // prefab was created in.
        if (build != null) build(prefab);
        prefab.SetActive(active);
        return battlePrefabs[name] = prefab;
    }

    static GameObject Row(string name, GameObject parent, float x, float y, int count, string icon, bool active)
    {
        GameObject row = Obj(name, parent, true, x, y);
        // count icon sprites at local x 0, 1, 2 and so on, named icon plus index.
        for (int i = 0; i < count; i++) Sprite(icon + i, row, icon, active, i, 0);
        return row;
    }

    static void BattleScene(GameObject root)
    {
        Music(root);
        Add<Deck>(Obj("Deck", root));
        MainGameManager game = Add<MainGameManager>(Obj("MainGameManager", root));
        game.spriteRoot = Obj("Field", root);
        game.hand = Obj("Hand", root);
        game.handPlaceHolderParent = Obj("HandSlots", root);
        // Five hand slots at x -8, -4, 0, 4, 8 along y -8.
        for (int i = 0; i < 5; i++) Obj("Slot" + i, game.handPlaceHolderParent, true, i * 4 - 8, -8);
        game.deckPlaceHolder = Sprite("DeckPile", root, "CardBack", true, 12, -8).gameObject;
        // Turned 180 degrees about y, so Host's Show marks the deck pile as face down.
        game.deckPlaceHolder.transform.rotation = Quaternion.Euler(0, 180, 0);
        game.cardOnFocusPlaceHolder = Obj("FocusPlace", root, true, 0, 0);
        game.cardOnFocusPlaceHolder.transform.localScale = new Vector3(1.5f, 1.5f, 1);
        // The ally and enemy places share coordinates with the attack targets (-5, -2 and 5, 2),
        // and the enemy spawns off to the right at x 20.
        game.activeCard1PlaceHolder = Obj("AllyPlace", root, true, -5, -2);
        game.activeCard2PlaceHolder = Obj("EnemyPlace", root, true, 5, 2);
        game.enemySpawnHolder = Obj("EnemySpawn", root, true, 20, 2);
        game.attackAllyTarget = Obj("AllyTarget", root, true, -5, -2);
        game.attackEnemyTarget = Obj("EnemyTarget", root, true, 5, 2);
        game.CardSelectTargetPlaceholder = Obj("TargetPlace", root, true, 0, 4);
        game.CardSelectTargetButtons = Obj("TargetButtons", root, false);
        Label("YourPet", game.CardSelectTargetButtons, "Your pet");
        Label("Enemy", game.CardSelectTargetButtons, "Enemy");

        game.PhaseText = Label("Phase", root, "");
        Label("TamerLevelLabel", root, "Tamer level:");
        game.TamerLevelText = Label("TamerLevel", root, "");
        game.PlayerLevelText = Label("PlayerLevel", root, "");
        game.DificultyText = Label("Difficulty", root, "");
        game.TextDialog = Notice("TextDialog", root, "");
        Label("Text", game.TextDialog, "");
        game.TipsParent = Obj("Tips", root);
        Notice("Tip1", game.TipsParent, "Feed your pet four foods to evolve it.");
        Notice("Tip2", game.TipsParent, "Physical beats ranged, ranged beats magic, magic beats physical.");
        Notice("Tip3", game.TipsParent, "At four fury your pet's attacks all become their sum.");

        // Each medal row holds three hidden Medal sprites at y 0, then three Place objects one
        // unit lower, so children 0 to 2 are medals and 3 to 5 places.
        game.Player1PointsParent = Row("YourMedals", root, -12, 6, 3, "Medal", false);
        game.Player2PointsParent = Row("EnemyMedals", root, 10, 6, 3, "Medal", false);
        for (int i = 0; i < 3; i++)
        {
            Obj("Place" + i, game.Player1PointsParent, true, i, -1);
            Obj("Place" + i, game.Player2PointsParent, true, i, -1);
        }

        game.TraitShowEffectParent = Notice("TraitPopup", root, "");
        game.TraitNameText = Label("TraitName", game.TraitShowEffectParent, "");
        game.TraitEffectText = Label("TraitEffect", game.TraitShowEffectParent, "");
        game.UseUpgradeEffectToolTip = Label("UseUpgradeTip", root, "Use this card on a pet.", false).gameObject;
        game.UpgradeToolTipText = Label("UpgradeText", root, "", false);
        game.SetThisCardToolTip = Label("SetThisCardTip", root, "Set this pet to battle.", false).gameObject;
        game.CheckTraitsTip = Label("CheckTraitsTip", root, "Tap a trait to see what it does.", false).gameObject;

        game.fisicalAttackButton = Label("PhysicalButton", root, "Physical").gameObject;
        game.rangedAttackButton = Label("RangedButton", root, "Ranged").gameObject;
        game.magicAttackButton = Label("MagicButton", root, "Magic").gameObject;
        // Only the three attack buttons get a CanvasGroup.
        foreach (GameObject button in new[] { game.fisicalAttackButton, game.rangedAttackButton, game.magicAttackButton })
            Add<CanvasGroup>(button);
        game.cancelFocusButton = Label("CancelButton", root, "Cancel", false).gameObject;
        game.confirmFocusButton = Label("UseButton", root, "Use", false).gameObject;
        game.DrawButton = Label("DrawButton", root, "Draw", false).gameObject;
        game.BattleButton = Label("BattleButton", root, "Battle!", false).gameObject;
        game.evolutionButton = Label("EvolutionButton", root, "Evolve", false).gameObject;
        game.ExitStageButton = Label("ExitButton", root, "Exit", false).gameObject;
        // The player's first-attack marker starts visible and the enemy's hidden.
        game.firstAttack1 = Sprite("YouAttackFirst", root, "FirstAttack", true, -7, -2).gameObject;
        game.firstAttack2 = Sprite("EnemyAttacksFirst", root, "FirstAttack", false, 7, 2).gameObject;
        game.blackGround = Obj("BlackGround", root, false);
        game.focusBG = Obj("FocusBG", root, false);
        Add<Image>(game.focusBG);
        game.focusBG2 = Obj("FocusBG2", root, false);
        Add<Image>(game.focusBG2);
        game.damageParticleEnemy = Notice("EnemyHit", root, "Hit!");
        game.damageParticleAlly = Notice("AllyHit", root, "Hit!");
        game.StartBattleAnim = Notice("BattleStart", root, "Battle Start!");

        game.EvoAnim = Obj("EvolutionAnimation", root, false);
        Add<SpriteRenderer>(game.EvoAnim);
        SpriteAnimScript anim = Add<SpriteAnimScript>(game.EvoAnim);
        anim.sprites = new[] { Assets.Icon("Evolution1"), Assets.Icon("Evolution2"), Assets.Icon("Evolution3") };
        anim.velocidade = 0.5f;
        anim.semLoop = true;
        DestroiComTempo animTimer = Add<DestroiComTempo>(game.EvoAnim);
        animTimer.desativa = true;
        animTimer.tempo = 9;

        game.VictoryScreen = Obj("VictoryScreen", root, false);
        Label("Title", game.VictoryScreen, "Results");
        game.PlayerLevelTextInVictory = Label("Level", game.VictoryScreen, "");
        game.PlayerExperience = Label("Experience", game.VictoryScreen, "");
        game.ExpSlider = Add<Slider>(Obj("ExpSlider", game.VictoryScreen));
        game.StageExpText = Label("StageExp", game.VictoryScreen, "");
        game.PerfectExpText = Label("PerfectExp", game.VictoryScreen, "");
        game.SameAttackExpText = Label("SameAttackExp", game.VictoryScreen, "");
        game.EvolutionExpText = Label("EvolutionExp", game.VictoryScreen, "");
        game.DefeatScreen = Label("DefeatScreen", root, "Defeat...", false).gameObject;

        // CanUse and Effective get no timer (0 seconds), and CanUse starts inactive; the others
        // are removed after their given seconds.
        game.CanUseCardGlowPrefab = Effect("CanUse", 0, null, false);
        game.FuseCardEffectPrefab = Effect("Fuse", 1);
        game.NewMedalParticlePrefab = Effect("MedalGlow", 1);
        game.attackEffectiveSetas = Effect("Effective", 0);
        // The display holds a Canvas with Back, Glow and a Damage label and starts hidden.
        game.DamageDisplay = Effect("DamageDisplay", 1.5f, null, false, display =>
        {
            GameObject canvas = Obj("Canvas", display);
            Obj("Back", canvas);
            Obj("Glow", canvas);
            Label("Damage", canvas, "");
        });
        game.furyBar = Effect("FuryBar", 0, null, true, bar =>
        {
            // Four hidden Fury icons at x 0 to 3, three units below the bar.
            for (int i = 0; i < 4; i++) Sprite("Fury" + i, bar, "Fury", false, i, -3);
        });
        game.TraitShowPrefab = Effect("TraitShow", 2, null, true, show => Add<TraitShow>(show).traitName = Label("Name", show, ""));
        // Nine stat effects, in this order: fury, physical, ranged and magic, each up then down,
        // then Food; their index in StatsUpEffectList follows this order.
        foreach (string effect in new[] { "FuryUp", "FuryDown", "PhysicalUp", "PhysicalDown", "RangedUp", "RangedDown", "MagicUp", "MagicDown", "Food" })
            game.StatsUpEffectList.Add(Effect(effect, 1, null, false));
        // AttackShowList mixes kinds. Indices 0 to 2 are the physical, ranged and magic text
        // prefabs; 3 to 5 are scene objects marking the attack start and the ally and enemy attack
        // places.
        game.AttackShowList.Add(Effect("PhysicalAttack", 3, "Physical Attack"));
        game.AttackShowList.Add(Effect("RangedAttack", 3, "Ranged Attack"));
        game.AttackShowList.Add(Effect("MagicAttack", 3, "Magic Attack"));
        game.AttackShowList.Add(Obj("AttackStart", root, true, 0, 0));
        game.AttackShowList.Add(Obj("AllyAttackPlace", root, true, -5, 1));
        game.AttackShowList.Add(Obj("EnemyAttackPlace", root, true, 5, 5));
        // Four trait places per side, at x -10 and 10, stacked at y 0 to 3.
        for (int i = 0; i < 4; i++)
        {
            game.AllyTraitPlaceHolder.Add(Obj("AllyTrait" + i, root, true, -10, i).transform);
            game.EnemyTraitPlaceHolder.Add(Obj("EnemyTrait" + i, root, true, 10, i).transform);
        }

        DialogoFirstEntry dialogues = Add<DialogoFirstEntry>(Obj("DialogoFirstEntry", root));
        dialogues.battleDialogo = Dialogues("BattleDialogo", root, false,
            "Battle1", "Guide", "Tap a pet in your hand and use it to set it in battle.",
            "Battle2", "Guide", "Then draw a card, power up with items, pick an attack and battle!");
        dialogues.battleDialogo2 = Dialogues("BattleDialogo2", root, false,
            "Upgrade1", "Guide", "Items go on your pet or on the enemy: food, data, sabotage and more.");
        // FirstDialogo points at the same chain as battleDialogo, not a separate one.
        dialogues.FirstDialogo = dialogues.battleDialogo;
        Loading(root);
    }
}

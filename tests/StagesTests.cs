/*
 * Drives the stage-map scene with text commands, starting from a new game that has already picked
 * the Veemon deck, and checks what is shown and what lands in PlayerPrefs. Most tests write prefs
 * first and then call Play.Visit, so the reloaded scene is built from those values. The sections
 * cover the stage map and stage picking, the deck editor with its pages, filters and evolutions
 * view, the egg shop, the free-battle prize, the sound toggle and the one-time dialogues. The
 * "wait" commands give timed moves and scene loads time to finish before the asserts read the
 * result.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StagesTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test starts from a reset engine at the
    /// stage map with seed 1.
    /// </summary>
    public StagesTests() { Play.NewGameAtStages(); }

    static string Text(string path) { return Play.Get<Text>(path).text; }

    /// <summary>
    /// Gives the names of the active children under DeckEditor/Cards in child order, so an assert
    /// compares the visible cards in slot order.
    /// </summary>
    static string[] ShownCards()
    {
        return Enumerable.Range(0, Play.Find("DeckEditor/Cards").transform.childCount)
            .Select(i => Play.Find("DeckEditor/Cards").transform.GetChild(i).gameObject)
            .Where(c => c.activeSelf).Select(c => c.GetComponent<Card>().cardName).ToArray();
    }

    /// <summary>
    /// Opening the editor means activating its object, then waiting one second before anything is
    /// read.
    /// </summary>
    static void OpenDeckEditor() { Play.Do("press DeckEditor SetActive true", "wait 1"); }

    // ---- stage map ----

    [Fact]
    public void NodesShowNumberStateAndStars_StageOneIsAlwaysOpen()
    {
        // A state of 2 shows as completed and 1 as open. Stage01 needs no pref to be open, and
        // Stage03 has none, so it stays closed.
        PlayerPrefs.SetInt("stage2State", 2);
        PlayerPrefs.SetInt("2Wins", 7);
        PlayerPrefs.SetInt("stage4State", 1);
        PlayerPrefs.SetInt("4Wins", 10);
        Play.Visit("Stages");
        Assert.Equal("01", Text("Stage01/Number"));
        Assert.Equal(StageState.open, Play.Get<Stage>("Stage01").stageState);
        Assert.Equal(StageState.completed, Play.Get<Stage>("Stage02").stageState);
        Assert.Equal(Color.green, Play.Get<SpriteRenderer>("Stage02/Base").color);
        // 7 wins show the second star but not the third, while 10 wins show the third star.
        Assert.True(Play.Shown("Stage02/Stars(Clone)/Star2"));
        Assert.False(Play.Shown("Stage02/Stars(Clone)/Star3"));
        Assert.True(Play.Shown("Stage04/Stars(Clone)/Star3"));
        Assert.Equal(StageState.close, Play.Get<Stage>("Stage03").stageState);
        Assert.Equal(Color.red, Play.Get<SpriteRenderer>("Stage03/Base").color);
        // A closed stage hides its icon and has no star clone at all.
        Assert.False(Play.Shown("Stage03/Icon"));
        Assert.Null(Play.Find("Stage03/Stars(Clone)"));
    }

    [Fact]
    public void PickingAStageShowsItsNumberRestrictionMissionAndPrize_TheWonPrizeIsUnlocked()
    {
        PlayerPrefs.SetInt("stage2State", 2);
        PlayerPrefs.SetInt("2Wins", 7);
        Play.Visit("Stages");
        // Picking a closed stage leaves the enter button hidden and the stage number blank.
        Play.Do("press StagesManager SelectStage Stage03");
        Assert.False(Play.Shown("EnterButton"));
        Assert.Equal("", Text("StageNumber"));

        Play.Do("press StagesManager SelectStage Stage02", "wait 0.5");
        Assert.True(Play.Shown("Stage02/Arrow"));
        Assert.True(Play.Shown("EnterButton"));
        Assert.Equal("Stage 2", Text("StageNumber"));
        Assert.Equal("Restricted: No", Text("Restricted"));
        Assert.True(Play.Shown("BannedElement/none"));
        // 7 wins against a goal of 3 read "Wins 3/3". Picking the stage writes stage = 2 and
        // StageExp = 50, and grants the prize as TentomonGet = 1.
        Assert.Equal("Wins 3/3", Text("WinsMission"));
        Assert.Equal(2, PlayerPrefs.GetInt("stage"));
        Assert.Equal(50, PlayerPrefs.GetInt("StageExp"));
        Assert.True(Play.Shown("Mission/Tentomon(Clone)"));
        Assert.Equal(1, PlayerPrefs.GetInt("TentomonGet"));
        Assert.True(Play.Shown("PrizeUnlocked"));
        Assert.False(Play.Shown("PrizeLocked"));
        // Tapping the prize card opens the mission tooltip.
        Play.Do("tap Mission/Tentomon(Clone)/Canvas/TouchButton");
        Assert.True(Play.Shown("MissionToolTip"));

        // Picking Stage01 moves the arrow and destroys Stage02's prize clone. It also writes stage
        // = 1 and a StageExp of 40 instead of 50.
        Play.Do("press StagesManager SelectStage Stage01", "press Stage01 SelectStage");
        Assert.False(Play.Shown("Stage02/Arrow"));
        Assert.True(Play.Shown("Stage01/Arrow"));
        Assert.Null(Play.Find("Mission/Tentomon(Clone)"));
        Assert.Equal(1, PlayerPrefs.GetInt("stage"));
        Assert.Equal(40, PlayerPrefs.GetInt("StageExp"));
    }

    [Fact]
    public void APrizeBelowItsWinsGoalStaysLocked_TryToUnlockNeedsTheUnlockingStageCompleted()
    {
        // With stage 2 only open and 1 win out of 3, no TentomonGet key is written and the locked
        // prize is shown.
        PlayerPrefs.SetInt("stage2State", 1);
        PlayerPrefs.SetInt("2Wins", 1);
        Play.Visit("Stages");
        Play.Do("press StagesManager SelectStage Stage02", "wait 0.5");
        Assert.Equal("Wins 1/3", Text("WinsMission"));
        Assert.False(PlayerPrefs.HasKey("TentomonGet"));
        Assert.True(Play.Shown("PrizeLocked"));

        // Stage03 stays closed while stage 2 is only open. Once stage 2 is marked completed, the
        // same call opens Stage03, saves stage3State = 1 and turns its base white.
        Play.Do("press Stage03 TryToUnlock", "wait 0.5");
        Assert.Equal(StageState.close, Play.Get<Stage>("Stage03").stageState);
        PlayerPrefs.SetInt("stage2State", 2);
        Play.Do("press Stage03 TryToUnlock", "wait 0.5");
        Assert.Equal(StageState.open, Play.Get<Stage>("Stage03").stageState);
        Assert.Equal(1, PlayerPrefs.GetInt("stage3State"));
        Assert.Equal(Color.white, Play.Get<SpriteRenderer>("Stage03/Base").color);
    }

    [Fact]
    public void EnteringAStageWithABannedElementInTheDeckShowsTheRestriction()
    {
        // Stage 3 bans Water, and the starting deck holds Bukamon, the card the Water filter
        // shows. So the first try at entering shows the restriction and stays on Stages.
        PlayerPrefs.SetInt("stage3State", 1);
        Play.Visit("Stages");
        Play.Do("press StagesManager SelectStage Stage03", "press StagesManager EnterStage", "wait 1");
        Assert.Equal("Restricted: Water", Text("Restricted"));
        Assert.True(Play.Shown("RestrictedShow"));
        Assert.Equal("Stages", Play.Scene);

        // With Bukamon out of the deck, entering starts the battle animation and hides the enter
        // button. Half a second later BattleDemo is loaded with stage = 3.
        PlayerPrefs.SetInt("BukamonSet", 0);
        Play.Do("press StagesManager EnterStage");
        Assert.True(Play.Shown("BattleAnimation"));
        Assert.False(Play.Shown("EnterButton"));
        Play.Do("wait 0.5");
        Assert.Equal("BattleDemo", Play.Scene);
        Assert.Equal(3, PlayerPrefs.GetInt("stage"));
    }

    [Fact]
    public void FreeBattleAndDonate()
    {
        // The donate button only logs an OpenURL line here, which the assert looks for in the
        // engine output.
        Play.Do("press StagesManager OpenDonate");
        Assert.Contains(Engine.Output, l => l.StartsWith("OpenURL: https://www.paypal.com/"));
        Play.Do("press StagesManager CallFreeBattle", "wait 0.5");
        Assert.Equal("BattleDemo", Play.Scene);
        // A free battle writes stage = -10 and StageExp = 100.
        Assert.Equal(-10, PlayerPrefs.GetInt("stage"));
        Assert.Equal(100, PlayerPrefs.GetInt("StageExp"));
    }

    [Fact]
    public void ChangeWorldSlidesTheWorldsDimsTheOtherButton_AndTheNextVisitOpensThatWorld()
    {
        // GetInt returns 0 here and not the -1 default, so a new game has already written
        // WorldInPlay.
        Assert.Equal(0, PlayerPrefs.GetInt("WorldInPlay", -1));
        // After the slide, World2 sits at x = 0 and World1 is hidden. The other world's button is
        // dimmed to alpha 0.5, and the choice is saved for the next visit.
        Play.Do("press StagesManager ChangeWorld 1", "wait 2");
        Assert.False(Play.Shown("World1"));
        Assert.True(Play.Shown("World2"));
        Assert.Equal(0, Play.Find("World2").transform.position.x);
        Assert.Equal(0.5f, Play.Get<CanvasGroup>("World1Button").alpha);
        Assert.Equal(1f, Play.Get<CanvasGroup>("World2Button").alpha);
        Assert.Equal(1, PlayerPrefs.GetInt("WorldInPlay"));

        // The next visit reads WorldInPlay and opens World2 with World1's button still dimmed.
        Play.Visit("Stages");
        Play.Do("wait 2");
        Assert.True(Play.Shown("World2"));
        Assert.False(Play.Shown("World1"));
        Assert.Equal(0.5f, Play.Get<CanvasGroup>("World1Button").alpha);
        Assert.Empty(Engine.Errors);
    }

    // ---- deck editor ----

    [Fact]
    public void TheEditorShowsTheFirstPageOfOwnedCards_PagesWrap_ATappedCardComesIntoFocusAndGoesBack()
    {
        // The first page shows seven cards. 17 of 172 cards are owned and 17 are in the deck. The
        // New mark on slot 0 is on, and the in-deck mark is on for slot 6 but off for slot 7.
        OpenDeckEditor();
        Assert.Equal("Page 01", Text("DeckEditor/Page"));
        Assert.Equal(new[] { "Meat", "Chicken", "Mush", "Rice", "Shuriken", "Magic Rocket", "Red Potion" }, ShownCards());
        Assert.Equal("17/172", Text("DeckEditor/Collection"));
        Assert.Equal("17", Text("DeckEditor/DeckCount"));
        Assert.True(Play.Shown("NewMarks/New0"));
        Assert.True(Play.Shown("InDeckMarks/InDeck6"));
        Assert.False(Play.Shown("InDeckMarks/InDeck7"));

        // Going back from page 01 wraps to page 18, and two steps forward from there reach page
        // 02, which shows no active cards.
        Play.Do("press EditDeck ShowPrevCardPack", "wait 1");
        Assert.Equal("Page 18", Text("DeckEditor/Page"));
        Play.Do("press EditDeck ShowNextCardPack", "wait 1", "press EditDeck ShowNextCardPack", "wait 1");
        Assert.Equal("Page 02", Text("DeckEditor/Page"));
        Assert.Empty(ShownCards());
        Play.Do("press EditDeck ShowPrevCardPack", "wait 1");

        // A tapped card moves to FocusPlace and loses its New mark, saving ChickenNew = 1. It also
        // shows the remove and cancel buttons.
        Play.Do("tap Cards/Chicken(Clone)/Canvas/TouchButton", "wait 0.5");
        Assert.Equal(Play.Find("FocusPlace").transform.position, Play.Find("Cards/Chicken(Clone)").transform.position);
        Assert.False(Play.Shown("NewMarks/New1"));
        Assert.Equal(1, PlayerPrefs.GetInt("ChickenNew"));
        Assert.True(Play.Shown("DeckEditor/RemoveButton"));
        Assert.True(Play.Shown("DeckEditor/CancelButton"));
        // Cancelling returns Chicken to Slot1, and its New mark stays off.
        Play.Do("press EditDeck CancelCardFocus", "wait 0.5");
        Assert.Equal(Play.Find("Slots/Slot1").transform.position, Play.Find("Cards/Chicken(Clone)").transform.position);
        Assert.False(Play.Shown("DeckEditor/RemoveButton"));
        Assert.False(Play.Shown("NewMarks/New1"));
    }

    [Fact]
    public void RemoveOnlyAboveFifteen_SetOnlyWithinThePlayerLevelAndNeverForANegativeLevel()
    {
        // Granting Gomamon and Digitama before the reload makes the editor list them.
        PlayerPrefs.SetInt("GomamonGet", 1);
        PlayerPrefs.SetInt("DigitamaGet", 1);
        Play.Visit("Stages");
        OpenDeckEditor();
        // Removing Meat saves MeatSet = 0, drops the count from 17 to 16 and clears its in-deck
        // mark.
        Play.Do("tap Cards/Meat(Clone)/Canvas/TouchButton", "wait 0.5", "press EditDeck RemoveCard", "wait 0.5");
        Assert.Equal(0, PlayerPrefs.GetInt("MeatSet"));
        Assert.Equal("16", Text("DeckEditor/DeckCount"));
        Assert.False(Play.Shown("InDeckMarks/InDeck0"));
        // After Chicken is removed too, the deck is at 15. Mush then shows CantRemove in place of
        // the remove button.
        Play.Do("tap Cards/Chicken(Clone)/Canvas/TouchButton", "wait 0.5", "press EditDeck RemoveCard", "wait 0.5");
        Play.Do("tap Cards/Mush(Clone)/Canvas/TouchButton", "wait 0.5");
        Assert.False(Play.Shown("DeckEditor/RemoveButton"));
        Assert.True(Play.Shown("DeckEditor/CantRemove"));
        Play.Do("press EditDeck CancelCardFocus", "wait 0.5");
        // Setting Meat back saves MeatSet = 1 and takes the count from 15 to 16.
        Play.Do("tap Cards/Meat(Clone)/Canvas/TouchButton", "wait 0.5");
        Assert.True(Play.Shown("DeckEditor/SetButton"));
        Play.Do("press EditDeck SetCard", "wait 0.5");
        Assert.Equal(1, PlayerPrefs.GetInt("MeatSet"));
        Assert.Equal("16", Text("DeckEditor/DeckCount"));
        Assert.True(Play.Shown("InDeckMarks/InDeck0"));

        // Gomamon shows CantSet at the starting player level. After PlayerLevel is set to 3, the
        // same tap shows SetButton.
        Play.Do("press EditDeck ShowOnlyWater", "wait 1", "tap Cards/Gomamon(Clone)/Canvas/TouchButton", "wait 0.5");
        Assert.False(Play.Shown("DeckEditor/SetButton"));
        Assert.True(Play.Shown("DeckEditor/CantSet"));
        Play.Do("press EditDeck CancelCardFocus", "wait 0.5");
        PlayerPrefs.SetInt("PlayerLevel", 3);
        Play.Do("tap Cards/Gomamon(Clone)/Canvas/TouchButton", "wait 0.5");
        Assert.True(Play.Shown("DeckEditor/SetButton"));
        Play.Do("press EditDeck CancelCardFocus", "wait 0.5");

        // Five steps forward from page 01 reach the page with Digitama. It still shows CantSet
        // while PlayerLevel is 3.
        Play.Do("press EditDeck ResetSortOptions", "wait 1");
        for (int i = 0; i < 5; i++) Play.Do("press EditDeck ShowNextCardPack", "wait 1");
        Assert.Contains("Digitama", ShownCards());
        Play.Do("tap Cards/Digitama(Clone)/Canvas/TouchButton", "wait 0.5");
        Assert.False(Play.Shown("DeckEditor/SetButton"));
        Assert.True(Play.Shown("DeckEditor/CantSet"));
    }

    [Fact]
    public void ElementFiltersShowOneElement_ResetShowsEveryCardFromPageOne()
    {
        OpenDeckEditor();
        // The Dragon filter shows three cards. Pressing it a second time before the Water filter
        // leaves only Bukamon shown.
        Play.Do("press EditDeck ShowOnlyDragons", "wait 1");
        Assert.Equal(new[] { "Botamon", "Koromon", "Agumon" }, ShownCards());
        Play.Do("press EditDeck ShowOnlyDragons", "press EditDeck ShowOnlyWater", "wait 1");
        Assert.Equal(new[] { "Bukamon" }, ShownCards());
        Play.Do("press EditDeck ShowOnlyIce", "wait 1");
        Assert.Equal(new[] { "Punimon", "Tsunomon", "Gabumon" }, ShownCards());
        // Resetting the filters goes back to page 01 with Meat first.
        Play.Do("press EditDeck ResetSortOptions", "wait 1");
        Assert.Equal("Page 01", Text("DeckEditor/Page"));
        Assert.Equal("Meat", ShownCards()[0]);
    }

    [Fact]
    public void TheEvolutionsViewShowsEachEvolutionOrItsPlaceholderWithItsFoodCost_TraitsShowTheirEffect()
    {
        // VeedramonGet makes Veedramon owned, while Exveemon is left unowned.
        PlayerPrefs.SetInt("VeedramonGet", 1);
        Play.Visit("Stages");
        OpenDeckEditor();
        Play.Do("press EditDeck ShowOnlyDragons", "wait 1", "press EditDeck ShowNextCardPack", "wait 1",
            "press EditDeck ShowEvolutions", "tap Cards/Veemon(Clone)/Canvas/TouchButton", "wait 0.5");
        // An unowned evolution stays hidden and its placeholder Evo0 shows. The owned Veedramon
        // shows as a card, so placeholder Evo1 stays hidden.
        Assert.False(Play.Shown("Cards/Exveemon(Clone)"));
        Assert.True(Play.Shown("EvoPlaces/Evo0"));
        Assert.True(Play.Shown("Cards/Veedramon(Clone)"));
        Assert.False(Play.Shown("EvoPlaces/Evo1"));
        // The foods view has two rows, 0 and 1, and row 2 is hidden. Slot 3 of row 0 shows AnyFood
        // and slot 3 of row 1 shows Meat. The remove button stays hidden in this view.
        Assert.Equal("AnyFood", Play.Get<SpriteRenderer>("EvoFoods/Foods0/Food3").sprite.name);
        Assert.Equal("Meat", Play.Get<SpriteRenderer>("EvoFoods/Foods1/Food3").sprite.name);
        Assert.False(Play.Shown("EvoFoods/Foods2"));
        Assert.False(Play.Shown("DeckEditor/RemoveButton"));

        // Tapping a trait icon on the focused card opens the popup with that trait's name and
        // effect text.
        Play.Do("tap Cards/Veemon(Clone)/Canvas/Traits/Charge(Clone)");
        Assert.True(Play.Shown("TraitPopup"));
        Assert.Equal("Charge", Text("TraitPopup/TraitName"));
        Assert.Equal("Physical Attack + 3 for each card in your hand.", Text("TraitPopup/TraitEffect"));

        // Cancelling the focus destroys the evolution card and hides its food row. After that,
        // tapping the same trait no longer opens the popup.
        Play.Do("press EditDeck CancelCardFocus", "wait 0.5", "press TraitPopup SetActive false");
        Assert.Null(Play.Find("Cards/Veedramon(Clone)"));
        Assert.False(Play.Shown("EvoFoods/Foods1"));
        Play.Do("tap Cards/Veemon(Clone)/Canvas/Traits/Charge(Clone)");
        Assert.False(Play.Shown("TraitPopup"));
    }

    // ---- egg shop, bits ----

    [Fact]
    public void TheShopPagesThreeEggs_BuyingAtExactlyThePriceHatchesTheEgg_TooFewBitsShowTheNotice()
    {
        // The shop shows the 200 starting bits. The first page holds Yokomon and Motimon, with
        // Motimon at EggPlace2, and Gigimon only on the next page.
        Play.Do("press EggShop SetActive true", "wait 0.5");
        Assert.Equal("200", Text("BitsDisplay"));
        Assert.True(Play.Shown("Eggs/EggYokomon"));
        Assert.True(Play.Shown("Eggs/EggMotimon"));
        Assert.False(Play.Shown("Eggs/EggGigimon"));
        Assert.Equal(Play.Find("EggPlace2").transform.position, Play.Find("Eggs/EggMotimon").transform.position);
        Assert.Equal("100Bits", Text("EggYokomon/Price"));
        Play.Do("press HatchEggManager NextPage");
        Assert.True(Play.Shown("Eggs/EggGigimon"));
        Assert.True(Play.Shown("Eggs/EggNyaromon"));
        Assert.False(Play.Shown("Eggs/EggYokomon"));
        Play.Do("press HatchEggManager PrevPage");
        Assert.True(Play.Shown("Eggs/EggYokomon"));
        Assert.False(Play.Shown("Eggs/EggGigimon"));
        Play.Do("press HatchEggManager NextPage", "wait 0.5");

        // Buying Gigimon takes the balance from 200 to 0. The egg and buy button are hidden, the
        // hatched view shows, and GigimonGet = 1 is saved.
        Play.Do("press EggGigimon TryToUnlockEgg", "wait 0.5");
        Assert.Equal(0, PlayerPrefs.GetInt("bits"));
        Assert.Equal("0", Text("BitsDisplay"));
        Assert.Equal(1, PlayerPrefs.GetInt("GigimonGet"));
        Assert.False(Play.Shown("EggGigimon/Egg"));
        Assert.False(Play.Shown("EggGigimon/BuyButton"));
        Assert.True(Play.Shown("EggGigimon/Hatched"));
        Assert.Equal("Gigimon", Text("EggGigimon/Gigimon(Clone)/Canvas/Name"));

        // With 0 bits, buying Nyaromon shows NotEnoughBits and writes no NyaromonGet key.
        Play.Do("press EggNyaromon TryToUnlockEgg");
        Assert.True(Play.Shown("NotEnoughBits"));
        Assert.False(PlayerPrefs.HasKey("NyaromonGet"));

        // After a revisit Gigimon is still hatched and Nyaromon can still be bought.
        Play.Visit("Stages");
        Play.Do("press EggShop SetActive true", "press HatchEggManager NextPage", "wait 0.5");
        Assert.True(Play.Shown("EggGigimon/Hatched"));
        Assert.True(Play.Shown("EggNyaromon/BuyButton"));
    }

    // ---- free-battle prize ----

    [Fact]
    public void TheFreeBattlePrizeIsClaimedAtItsGoal_TheWinNewCardPopupGrantsTheCard()
    {
        // At 2 wins against a goal of 3, the progress reads 2/3. UnlockPrize spawns no popup and
        // leaves the win count unchanged.
        PlayerPrefs.SetInt("FreeBattleWins", 2);
        Play.Do("press PrizePanel SetActive true", "press FreeBattlePrize UpdateProgress", "press FreeBattlePrize UnlockPrize");
        Assert.Equal("2/3", Text("PrizePanel/Progress"));
        Assert.Null(Play.Find("WinNewCard(Clone)"));
        Assert.Equal(2, PlayerPrefs.GetInt("FreeBattleWins"));

        // 5 wins are capped at the goal, both in the text (3/3) and in the slider value (3).
        PlayerPrefs.SetInt("FreeBattleWins", 5);
        Play.Do("press FreeBattlePrize UpdateProgress");
        Assert.Equal("3/3", Text("PrizePanel/Progress"));
        Assert.Equal(3, Play.Get<Slider>("PrizePanel/Slider").value);
        // Claiming resets FreeBattleWins to 0, saves FreeBattlePrize = 1 and hides the mission
        // button and panel. The spawned popup shows Kumamon, and KumamonGet = 1 is saved.
        Play.Do("press FreeBattlePrize UnlockPrize", "wait 0.5");
        Assert.Equal(0, PlayerPrefs.GetInt("FreeBattleWins"));
        Assert.Equal(1, PlayerPrefs.GetInt("FreeBattlePrize"));
        Assert.False(Play.Shown("FreeBattleMissionButton"));
        Assert.False(Play.Shown("PrizePanel"));
        Assert.Equal("Kumamon", Text("WinNewCard(Clone)/CardShow/Kumamon(Clone)/Canvas/Name"));
        Assert.Equal(1, PlayerPrefs.GetInt("KumamonGet"));

        // The saved FreeBattlePrize keeps the mission button hidden on later visits.
        Play.Visit("Stages");
        Assert.False(Play.Shown("FreeBattleMissionButton"));
    }

    // ---- sound ----

    static int SoundsPlaying() { return Play.Find("MusicManager").transform.childCount - 4; }

    [Fact]
    public void TheSoundToggleSavesTheChoice_StopsAndRestartsTheMusic_WithSoundOffNothingStarts()
    {
        // The level-up sound spawns a trainingSound clone under MusicManager.
        Play.Do("press MusicManager playLevelUpSound");
        Assert.True(Play.Shown("MusicManager/trainingSound(Clone)"));
        // Turning sound off saves SoundOn = 0 and stops the stage music. After that,
        // PlayStagesMusic, picking a stage and the level-up sound all start nothing.
        Play.Do("wait 1.5", "tap SoundToggle");
        Assert.Equal(0, PlayerPrefs.GetInt("SoundOn"));
        Assert.False(Play.Shown("MusicManager/PrepareForBattle"));
        Play.Do("press MusicManager PlayStagesMusic");
        Assert.False(Play.Shown("MusicManager/PrepareForBattle"));
        Play.Do("press Stage01 SelectStage", "press MusicManager playLevelUpSound");
        Assert.Equal(0, SoundsPlaying());

        // After a revisit the music stays off. UpdateToggleButton sets the toggle to off from the
        // saved choice.
        Play.Visit("Stages");
        Assert.False(Play.Shown("MusicManager/PrepareForBattle"));
        Play.Do("press MusicManager UpdateToggleButton");
        Assert.False(Play.Get<Toggle>("SoundToggle").isOn);
        // Turning sound back on saves SoundOn = 1 and restarts the music. Picking a stage then
        // adds one sound.
        Play.Do("tap SoundToggle");
        Assert.Equal(1, PlayerPrefs.GetInt("SoundOn"));
        Assert.True(Play.Shown("MusicManager/PrepareForBattle"));
        Play.Do("press Stage01 SelectStage");
        Assert.Equal(1, SoundsPlaying());
        Assert.Empty(Engine.Errors);
    }

    // ---- first-visit dialogues ----

    [Fact]
    public void TheFirstVisitAndDeckEditorDialoguesShowOnceAcrossVisits()
    {
        // The map dialogue shows on the first visit and the deck-editor dialogue on its first
        // call. After a revisit neither one shows again.
        Assert.True(Play.Shown("FirstDialogo/Map1"));
        Play.Do("press DialogoFirstEntry CallDeckEditorDialogue");
        Assert.True(Play.Shown("DeckDialogo/Deck1"));
        Play.Visit("Stages");
        Assert.False(Play.Shown("FirstDialogo"));
        Play.Do("press DialogoFirstEntry CallDeckEditorDialogue");
        Assert.False(Play.Shown("DeckDialogo"));
    }
}

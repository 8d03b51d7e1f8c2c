/*
 * Tests of the battle scene that drive it as a player would and then check its state. Each test
 * builds a save through PlayerPrefs, or walks in through the stage screen, and loads BattleDemo.
 * It then sends scripted steps to Play.Do: "press" calls a named method on a named manager, and
 * "wait" lets that many seconds of game time run. The asserts read MainGameManager.script (the
 * Game property), the UI texts, PlayerPrefs and the engine's printed output and errors. The
 * helpers below wrap the common moves: set a pet, give a card, play an item on a target, and fight
 * until the result screen.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleTests
{
    /// <summary>
    /// A property, not a stored field, so every use reads whatever MainGameManager.script holds
    /// after the latest Visit, which loads the scene again.
    /// </summary>
    static MainGameManager Game { get { return MainGameManager.script; } }
    static string Text(string path) { return Play.Get<Text>(path).text; }

    /// <summary>A battle on a saved stage and deck, waited until the hand is dealt.</summary>
    static void Battle(int stage, int wins, params string[] deck)
    {
        // Every test starts from Play.NewGame, so prefs left by an earlier test do not carry over.
        Play.NewGame(3);
        foreach (string card in deck)
        {
            // Each deck card gets both its name+"Get" and name+"Set" keys set to 1; the evolution
            // tests read the Get key back for the evolved card.
            PlayerPrefs.SetInt(card + "Get", 1);
            PlayerPrefs.SetInt(card + "Set", 1);
        }
        PlayerPrefs.SetInt("stage", stage);
        // The win count is keyed by the stage number, so Battle(1, 4, ...) sets "1Wins" to 4, and
        // the difficulty follows from it, as the Theory below checks.
        PlayerPrefs.SetInt(stage + "Wins", wins);
        PlayerPrefs.SetInt("StageExp", 40);
        PlayerPrefs.SetInt("ExpToLevel", 50);
        PlayerPrefs.SetInt("FirstDialogo", 1);
        Play.Visit("BattleDemo");
        // Seven seconds is the wait after which the start test finds the full hand dealt and the
        // first enemy in place.
        Play.Do("wait 7");
    }

    /// <summary>
    /// Imitates a player's tap by calling the handler directly with null event data, so the game's
    /// handler must not read the event.
    /// </summary>
    static void Tap(Card card) { card.cardTouchButton.GetComponent<CardTouchButton>().OnPointerDown(null); }

    static Card SetPet()
    {
        // First throws if the hand holds no pet, so a caller's deck must include one.
        Card pet = Game.PlayerHand.Select(c => c.GetComponent<Card>()).First(c => c.cardSpecie == CardSpecies.pet);
        Tap(pet);
        // After the set and the draw the phase reads Upgrade Phase, as the set-and-draw test
        // shows, so items can be played next.
        Play.Do("wait 0.5", "press MainGameManager UseCard", "wait 1", "press MainGameManager DrawCardFromDeck", "wait 1");
        return pet;
    }

    /// <summary>Draws the named card into the hand, through the game's own draw of a given card.</summary>
    static Card Give(string name)
    {
        // The drawn card is expected to land in the first empty slot. If the hand is full, IndexOf
        // gives -1, so slot becomes 0 and slot 0 is freed first.
        int slot = Game.PlayerHand.IndexOf(null);
        if (slot < 0) Free(slot = 0);
        Game.DrawCardFromDeck(Game.GetCardByName(name));
        Play.Do("wait 1");
        return Game.PlayerHand[slot].GetComponent<Card>();
    }

    static void Free(int slot)
    {
        // Destroy only takes effect later, so the slot is also nulled here, letting IndexOf(null)
        // and null counts see it as free at once.
        Object.Destroy(Game.PlayerHand[slot]);
        Game.PlayerHand[slot] = null;
    }

    static void Use(string item, int target)
    {
        Tap(Give(item));
        // Throughout these tests, target 1 acts on activeCard1 (the player's pet) and target 2 on
        // activeCard2 (the enemy). Examples: Magic Rocket on 2 lowers the enemy's defense, and
        // Angel Wings on 2 lowers its fury.
        Play.Do("wait 0.5", "press MainGameManager UseCard", "wait 0.5", "press MainGameManager SelectCardToUseEffect " + target, "wait 1.5");
    }

    /// <summary>Plays rounds (set, draw, battle) until the result screen shows.</summary>
    static void Fight()
    {
        // Capped at 60 rounds, so a battle that never ends stops the loop instead of hanging, and
        // the caller's asserts then fail.
        for (int i = 0; i < 60 && !Play.Shown("VictoryScreen"); i++)
        {
            // A pet is set only when none is focused, so a focus left from the last round is not
            // tapped again. Any other phase only gets the two-second wait.
            if (Game.gamePhase == GamePhase.setFirst && Game.cardOnFocus == null) SetPet();
            else if (Game.gamePhase == GamePhase.draw) Play.Do("press MainGameManager DrawCardFromDeck");
            else if (Game.gamePhase == GamePhase.preparation) Play.Do("press MainGameManager StartBattle");
            Play.Do("wait 2");
        }
    }

    // ---- start ----

    [Fact]
    public void EnteringStageOneDealsAHandAndFliesTheFirstOfItsThreeEnemiesInFaceUp()
    {
        // Unlike Battle, this enters through the stage screen, so the real path from stage select
        // into BattleDemo is tested.
        Play.NewGameAtStages(3);
        Play.Do("press StagesManager SelectStage Stage01", "press StagesManager EnterStage", "wait 1");
        Assert.Equal("BattleDemo", Play.Scene);
        Assert.True(Play.Shown("BattleDialogo/Battle1"));
        Play.Do("wait 7");
        Assert.Equal("1", Text("TamerLevel"));
        Assert.Equal(17, Game.PlayerDeck.Count);
        Assert.Equal(5, Game.PlayerHand.Count(c => c != null));
        Assert.Equal(Play.Find("HandSlots/Slot4").transform.position, Game.PlayerHand[4].transform.position);
        Assert.Equal("Botamon", Game.activeCard2.cardName);
        // The first slot is empty while its card fights as activeCard2. The knockout test shows
        // the same for slot 1 once the next enemy comes in.
        Assert.Equal(new[] { null, "Botamon", "Koromon" }, Game.enemyDeck.Select(c => c == null ? null : c.cardName));
        Assert.Equal("Easy", Text("Difficulty"));
        Assert.Equal(Play.Find("EnemyPlace").transform.position, Game.activeCard2.transform.position);
        // Checked within one degree of 0, which is face up.
        Assert.Equal(0, Game.activeCard2.transform.rotation.eulerAngles.y, 1);
        Assert.Equal("Select Phase", Text("Phase"));
        Assert.Empty(Engine.Errors);
    }

    [Theory]
    [InlineData(4, "Normal", "Botamon", 25, 1)]
    [InlineData(7, "Hard", "Botamon", 60, 2)]
    [InlineData(10, "Master", "Koromon", 91, 3)]
    public void TheStagesWinsSetTheDifficultyAndItsBoost(int wins, string difficulty, string enemy, int defense, int fury)
    {
        // Stage 1 stays fixed, so only the win count changes the difficulty and the enemy's
        // defense and fury. With 0 wins the start test reads Easy.
        Battle(1, wins, "Demiveemon");
        Assert.Equal(difficulty, Text("Difficulty"));
        Assert.Equal(enemy, Game.activeCard2.cardName);
        Assert.Equal(defense, Game.activeCard2.cardDefense);
        Assert.Equal(fury, Game.activeCard2.fury);
    }

    [Fact]
    public void AFreeBattleFightsThreeRandomPetsWithinTheTamersLevelRange()
    {
        // Per the test name, stage -10 makes a free battle: three random pets instead of the
        // stage's fixed enemies.
        Battle(-10, 0, "Demiveemon");
        Card[] enemies = new[] { Game.activeCard2 }.Concat(Game.enemyDeck.Where(c => c != null)).ToArray();
        Assert.Equal(3, enemies.Length);
        Assert.All(enemies, c => Assert.True(c.cardSpecie == CardSpecies.pet && c.cardLevel >= 1 && c.cardLevel <= 6));
    }

    [Fact]
    public void AHandWithoutAPetIsThrownAwayAndDealtAgain_TheEnemysFuryRising()
    {
        Battle(1, 0, "Meat", "Chicken");
        Assert.Equal(1, Game.activeCard2.fury);
        // The deck is left with nothing but Demiveemon, so the new deal can only bring that card,
        // and every hand slot must hold it.
        Game.PlayerDeck.Add(Assets.CardNamed("Demiveemon"));
        Game.PlayerDeck.RemoveAll(c => c.cardSpecie == CardSpecies.item);
        Play.Do("wait 9");
        Assert.Equal("Select Phase", Text("Phase"));
        Assert.All(Game.PlayerHand, c => Assert.Equal("Demiveemon", c.GetComponent<Card>().cardName));
    }

    // ---- set and draw ----

    [Fact]
    public void APetIsFocusedSetAndMakesALowerEnemyShiver_DrawFillsTheEmptySlotOrSaysTheHandIsFull()
    {
        Battle(1, 0, "Demiveemon");
        Card pet = Game.PlayerHand[2].GetComponent<Card>();
        Tap(pet);
        Play.Do("wait 0.5");
        Assert.Equal(pet.gameObject, Game.cardOnFocus);
        Assert.Equal(Play.Find("FocusPlace").transform.position, pet.transform.position);
        Assert.True(Play.Shown("SetThisCardTip"));
        Assert.True(Play.Shown("UseButton"));
        // Cancelling sends the card back to its own slot's position, not only out of focus.
        Play.Do("press MainGameManager CancelFocusCard", "wait 0.5");
        Assert.Null(Game.cardOnFocus);
        Assert.Equal(Play.Find("HandSlots/Slot2").transform.position, pet.transform.position);

        Tap(pet);
        Play.Do("wait 0.5", "press MainGameManager UseCard", "wait 1");
        Assert.Equal(pet, Game.activeCard1);
        Assert.Null(Game.PlayerHand[2]);
        Assert.Equal(Play.Find("AllyPlace").transform.position, pet.transform.position);
        Assert.Equal("Draw Phase", Text("Phase"));
        Assert.Equal(1, Game.activeCard2.fury);
        // Setting the pet shows a trait called Shivering! on the field, with the enemy's fury at 1
        // at that moment.
        Assert.Equal("Shivering!", Text("Field/TraitShow(Clone)/Name"));

        Play.Do("press MainGameManager DrawCardFromDeck", "wait 1");
        Assert.NotNull(Game.PlayerHand[2]);
        Assert.Equal("Upgrade Phase", Text("Phase"));
        Assert.True(Play.Shown("BattleButton"));
        // A second draw with a full hand is refused with a dialog instead of drawing.
        Play.Do("press MainGameManager DrawCardFromDeck");
        Assert.Equal("Your hand is full!", Text("TextDialog/Text"));
    }

    // ---- upgrade ----

    [Fact]
    public void AnItemShowsItsEffect_GoesToTheTargetOrBackToTheHand_FoodFuseSabotageAndFuryApply()
    {
        Battle(1, 0, "Demiveemon");
        Card pet = SetPet();
        Card rocket = Give("Magic Rocket");
        Tap(rocket);
        Play.Do("wait 0.5");
        // The item's effect is shown as soon as it is focused, before it is used.
        Assert.Equal(" Break Armor: -8 Hp.", Text("UpgradeText"));
        Play.Do("press MainGameManager UseCard", "wait 0.5");
        Assert.Equal(GamePhase.targetPhase, Game.gamePhase);
        Assert.True(Play.Shown("TargetButtons"));
        // While a target is chosen the item is out of the hand; cancelling at 806 puts it back and
        // returns to the preparation phase.
        Assert.DoesNotContain(rocket.gameObject, Game.PlayerHand);
        Play.Do("press MainGameManager CancelCardSelection", "wait 1");
        Assert.Contains(rocket.gameObject, Game.PlayerHand);
        Assert.Equal(GamePhase.preparation, Game.gamePhase);

        Tap(rocket);
        Play.Do("wait 0.5", "press MainGameManager UseCard", "wait 0.5", "press MainGameManager SelectCardToUseEffect 2", "wait 1.5");
        Assert.Equal(2, Game.activeCard2.cardDefense);
        // Assert.False uses the engine's bool conversion, which is false once the used card has
        // been destroyed.
        Assert.False(rocket);

        Use("Meat", 1);
        Use("Double Chicken", 1);
        Assert.Equal(3, pet.quantidadeComidas);
        Assert.Equal(21, pet.evoGauge);
        Assert.Equal(3, pet.foodsParent.transform.childCount - 4);
        Use("Courage Crest", 1);
        Assert.Equal(13, pet.cardAttacks.x);
        Assert.Equal(13, pet.cardAttack);
        Use("Anger Bomb", 1);
        Assert.Equal(2, pet.fury);
        Use("Angel Wings", 2);
        Assert.Equal(0, Game.activeCard2.fury);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void DrawOrderSameAttackAndElementOnlyCards_AndAnEvolutionItemEvolvesItsPet()
    {
        Battle(1, 0, "Veemon");
        Card pet = SetPet();
        // Two slots are freed so that Reload has room, and the count of five shows that it
        // refilled them.
        Free(0);
        Free(1);
        Use("Reload", 1);
        Assert.Equal(5, Game.PlayerHand.Count(c => c != null));
        Free(0);
        Use("Call Ally", 1);
        Assert.Equal(CardSpecies.pet, Game.PlayerHand[0].GetComponent<Card>().cardSpecie);
        Free(0);
        Use("Rare Gem", 1);
        Play.Do("wait 1");
        // Rare Gem gives a card whose Effect carries a food, checked after a further second for
        // the draw.
        Assert.NotEqual(Foods.none, Game.PlayerHand[0].GetComponent<Effect>().foodToAdd);

        Use("Safe Key", 1);
        Assert.True(Game.firstAttack2.activeSelf);
        Assert.False(Game.firstAttack1.activeSelf);
        Use("Quick Feather", 1);
        Assert.True(Game.firstAttack1.activeSelf);
        Use("Stop Time", 1);
        // Picking attack type 3 alongside Stop Time is expected to leave the enemy on magic with
        // SameAttackEffect off.
        Play.Do("press MainGameManager ChangeAttackType 3");
        Game.DecideEnemyAttack(Game.activeCard2);
        Assert.Equal(TypeAttack.magic, Game.EnemyAttack);
        Assert.False(Game.SameAttackEffect);

        Use("Ocean Boost", 1);
        Assert.Equal(11, pet.cardAttacks.x);
        Assert.Equal(GamePhase.preparation, Game.gamePhase);
        Use("Dragon Boost", 1);
        Assert.Equal(14, pet.cardAttacks.x);

        Use("Courage Egg", 1);
        // Twelve seconds cover the evolution animation. The old pet object is then destroyed, so
        // pet converts to false.
        Play.Do("wait 12");
        Assert.Equal("Flamedramon", Game.activeCard1.cardName);
        Assert.False(pet);
        Assert.Equal(1, PlayerPrefs.GetInt("FlamedramonGet"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AttackTypesOneToThree()
    {
        Battle(1, 0, "Demiveemon");
        Card pet = SetPet();
        Play.Do("press MainGameManager ChangeAttackType 2");
        // Type 2 is ranged. Each type changes cardAttack and lights its button to alpha 1 while
        // the others drop to 0.3.
        Assert.Equal(TypeAttack.ranged, Game.typeAttack);
        Assert.Equal(5, pet.cardAttack);
        Assert.Equal(1f, Play.Get<CanvasGroup>("RangedButton").alpha);
        Assert.Equal(0.3f, Play.Get<CanvasGroup>("PhysicalButton").alpha);
        Play.Do("press MainGameManager ChangeAttackType 3");
        Assert.Equal(3, pet.cardAttack);
        Play.Do("press MainGameManager ChangeAttackType 1");
        Assert.Equal(8, pet.cardAttack);
    }

    // ---- evolution ----

    [Fact]
    public void TheFourthFoodOffersEvolution_ByTheGaugeElseTheDefaultElseItFails()
    {
        Battle(1, 0, "Veemon");
        Card pet = SetPet();
        // Two Double Meat add up to four foods. After the first the button stays hidden, and after
        // the second it shows.
        Use("Double Meat", 1);
        Assert.False(Play.Shown("EvolutionButton"));
        Use("Double Meat", 1);
        Assert.True(Play.Shown("EvolutionButton"));
        Play.Do("press MainGameManager AcessCardEvoButton", "wait 1");
        Assert.True(Play.Shown("EvolutionAnimation"));
        Play.Do("wait 11");
        Assert.Equal("Veedramon", Game.activeCard1.cardName);
        Assert.Equal(1, PlayerPrefs.GetInt("VeedramonGet"));
        Assert.Equal(Play.Find("AllyPlace").transform.position, Game.activeCard1.transform.position);
        Assert.Equal(GamePhase.preparation, Game.gamePhase);
        // Victory is called directly to read the exp that the evolution earns on the result
        // screen.
        Game.Victory(false);
        Play.Do("wait 1.5");
        Assert.Equal("+20 Exp", Text("VictoryScreen/EvolutionExp"));

        Battle(1, 0, "Veemon");
        SetPet();
        // The same pet fed Double Chicken instead evolves to Exveemon, so the kind of food picks
        // the branch.
        Use("Double Chicken", 1);
        Use("Double Chicken", 1);
        Play.Do("press MainGameManager AcessCardEvoButton", "wait 12");
        Assert.Equal("Exveemon", Game.activeCard1.cardName);

        Battle(1, 0, "Bukamon");
        SetPet();
        Use("Double Meat", 1);
        Use("Double Meat", 1);
        Play.Do("press MainGameManager AcessCardEvoButton", "wait 12");
        Assert.Equal("Bukamon", Game.activeCard1.cardName);
        // Bukamon has no branch to take: the game prints index -1 and keeps the card, returning to
        // preparation.
        Assert.Contains(Engine.Output, l => l == "Index final de evolução: -1");
        Assert.Equal(GamePhase.preparation, Game.gamePhase);
    }

    // ---- battle ----

    [Fact]
    public void TheEnemyPrefersItsStrongestAttack()
    {
        Battle(1, 0, "Demiveemon");
        Card enemy = Game.activeCard2;
        // Each vector makes one of the three attacks far the strongest. Over 300 choices the test
        // needs more than 180 (over 60%) on that one.
        foreach (Vector3 attacks in new[] { new Vector3(50, 10, 20), new Vector3(10, 50, 20), new Vector3(10, 20, 50) })
        {
            enemy.cardAttacks = attacks;
            int[] chosen = new int[3];
            for (int i = 0; i < 300; i++)
            {
                Game.DecideEnemyAttack(enemy);
                chosen[(int)Game.EnemyAttack]++;
            }
            // The comparisons are strict, and these vectors never tie, so each gives one clear
            // index.
            int strongest = attacks.x > attacks.y && attacks.x > attacks.z ? 0 : attacks.y > attacks.z ? 1 : 2;
            Assert.True(chosen[strongest] > 180, string.Join(",", chosen));
        }
    }

    [Fact]
    public void TheWinningAttackTypeGetsTen()
    {
        Battle(1, 0, "Demiveemon");
        SetPet();
        GameObject label = Play.Find("AllyAttackPlace");
        // Physical against ranged gives the ally 10. The magic-against-magic tie that follows
        // leaves both bonuses as they were, and ranged against physical then gives the enemy 10.
        Game.CheckAttackEffectiveness(TypeAttack.fisical, TypeAttack.ranged, label, label);
        Game.CheckAttackEffectiveness(TypeAttack.magic, TypeAttack.magic, label, label);
        Assert.Equal(10, Game.activeCard1.cardAttackBonus);
        Assert.Equal(0, Game.activeCard2.cardAttackBonus);
        Game.CheckAttackEffectiveness(TypeAttack.ranged, TypeAttack.fisical, label, label);
        Assert.Equal(10, Game.activeCard2.cardAttackBonus);
    }

    [Fact]
    public void ABlowThatLeavesTheDefenderStandingIsAnswered_FuryAtFourBlastsEveryAttack()
    {
        // Seven wins make it Hard, per the Theory above. Stop Time is played before the battle
        // starts.
        Battle(1, 7, "Demiveemon");
        SetPet();
        Use("Stop Time", 1);
        Play.Do("press MainGameManager StartBattle", "wait 1");
        Assert.Equal("Physical Attack", Text("Field/PhysicalAttack(Clone)"));
        Play.Do("wait 12");
        Assert.Equal(52, Game.activeCard2.cardDefense);
        Assert.Equal(10, Game.activeCard1.cardDefense);
        Assert.Equal(1, Game.activeCard1.fury);
        Assert.Equal(0, Game.activeCard2.fury);
        Assert.Equal(new Vector3(10, 10, 10), Game.activeCard2.cardAttacks);
        Assert.True(Game.firstAttack2.activeSelf);
        Assert.Equal("Draw Phase", Text("Phase"));
    }

    [Fact]
    public void AKnockedOutEnemyGivesAMedalAndTheNextComesIn_AKnockedOutPetGivesTheEnemyOne()
    {
        Battle(1, 0, "Demiveemon");
        SetPet();
        Use("Stop Time", 1);
        // Magic Rocket on the enemy first, so the coming blows knock it out within this battle.
        Use("Magic Rocket", 2);
        Play.Do("press MainGameManager StartBattle", "wait 14");
        Assert.True(Play.Shown("YourMedals/Medal0"));
        Assert.Equal("Botamon", Game.activeCard2.cardName);
        Assert.Null(Game.enemyDeck[1]);
        Assert.Equal(10, Game.activeCard2.cardDefense);

        // With the pet at 1 Hp the enemy's blow knocks it out. The enemy then gains a medal, and
        // the game goes back to the select phase with no pet set.
        Game.activeCard1.SetHp(1);
        Play.Do("press MainGameManager DrawCardFromDeck", "press MainGameManager StartBattle", "wait 14");
        Assert.True(Play.Shown("EnemyMedals/Medal2"));
        Assert.Null(Game.activeCard1);
        Assert.Equal("Select Phase", Text("Phase"));
    }

    // ---- result ----

    [Fact]
    public void WinningTheStageCountsTheWinOpensTheNextStageAndCountsUpTheExp_ExitGoesBackToTheStages()
    {
        Battle(1, 0, "Veemon");
        Fight();
        Assert.True(Play.Shown("VictoryScreen"));
        Assert.False(Play.Shown("DefeatScreen"));
        Assert.Equal(1, PlayerPrefs.GetInt("1Wins"));
        Assert.Equal(2, PlayerPrefs.GetInt("stage1State"));
        Assert.Equal(1, PlayerPrefs.GetInt("stage2State"));
        // Twenty seconds let the exp count finish before the exit button and the level are
        // checked.
        Play.Do("wait 20");
        Assert.True(Play.Shown("ExitButton"));
        Assert.Equal("+0 Exp", Text("VictoryScreen/StageExp"));
        Assert.Equal(2, PlayerPrefs.GetInt("PlayerLevel"));
        Assert.Equal(150, PlayerPrefs.GetInt("ExpToLevel"));
        Assert.Equal(115, PlayerPrefs.GetInt("PlayerExp"));
        Assert.Equal("2", Text("VictoryScreen/Level"));

        Play.Do("press MainGameManager ExitStage", "wait 2");
        Assert.Equal("Stages", Play.Scene);
        // Leaving adds one to the Adds counter, which drives the ad in the test below.
        Assert.Equal(1, PlayerPrefs.GetInt("Adds"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AFreeBattleWinCountsAFreeBattleWin()
    {
        Battle(-10, 0, "Veemon");
        // Weak enemies and a 1 Hp first enemy make the random free battle winnable within Fight's
        // cap.
        Game.enemyDeck[1] = Assets.CardNamed("Botamon");
        Game.enemyDeck[2] = Assets.CardNamed("Botamon");
        Game.activeCard2.SetHp(1);
        Fight();
        Assert.Equal(1, PlayerPrefs.GetInt("FreeBattleWins"));
    }

    [Fact]
    public void LosingShowsTheDefeatScreen()
    {
        // Stage 16 with only Punimon is expected to lose, so no win is counted for that stage.
        Battle(16, 0, "Punimon");
        Fight();
        Assert.True(Play.Shown("DefeatScreen"));
        Assert.True(Play.Shown("EnemyMedals/Medal0"));
        Assert.Equal(0, PlayerPrefs.GetInt("16Wins"));
    }

    [Fact]
    public void EveryFifthExitShowsAnAd()
    {
        Battle(1, 0, "Demiveemon");
        // Trace: Adds 3 becomes 4 on the first exit, with no ad. The second exit is the fifth, so
        // the ad shows and the counter goes back to 0.
        PlayerPrefs.SetInt("Adds", 3);
        Play.Do("press MainGameManager ExitStage", "wait 2");
        Assert.DoesNotContain("Ad shown: rewardedVideo", Engine.Output);
        Play.Visit("BattleDemo");
        Play.Do("press MainGameManager ExitStage", "wait 2");
        Assert.Contains("Ad shown: rewardedVideo", Engine.Output);
        Assert.Equal(0, PlayerPrefs.GetInt("Adds"));
    }

    // ---- traits ----

    [Fact]
    public void TappingATraitOfTheFocusedCardShowsIt_TraitsAddTheirBonusInBattle()
    {
        Battle(1, 0, "Veemon");
        Card veemon = Game.PlayerHand[0].GetComponent<Card>();
        Trait charge = veemon.traitList[0];
        // A trait of a card that is not focused shows nothing; only after the tap on veemon does
        // its trait open the popup.
        Game.PlayerHand[1].GetComponent<Card>().traitList[0].OnPointerDown(null);
        Assert.False(Play.Shown("TraitPopup"));
        Tap(veemon);
        Play.Do("wait 0.5");
        charge.OnPointerDown(null);
        Assert.True(Play.Shown("TraitPopup"));
        Assert.Equal("Charge", Text("TraitPopup/TraitName"));
        Assert.Equal("Physical Attack + 3 for each card in your hand.", Text("TraitPopup/TraitEffect"));
        Assert.True(Play.Shown("CheckTraitsTip"));

        Play.Do("press MainGameManager UseCard", "wait 1", "press MainGameManager DrawCardFromDeck", "wait 1");
        Use("Stop Time", 1);
        Play.Do("press MainGameManager StartBattle");
        // Charge gives 3 for each card in the hand, as its popup text says, so with 5 cards the
        // bonus is 15.
        Assert.Equal(3 * Game.PlayerHand.Count(c => c != null), veemon.cardAttackBonus);
        // Beyond the bonus, a TraitShow clone must appear announcing "Charge!".
        Assert.Contains(Host.All(), go => go.name == "TraitShow(Clone)" && go.GetComponent<TraitShow>().traitName.text == "Charge!");
    }
}

/*
 * Tests the title screen, account sign-up and sign-in, the loading bar, the first-deck choice and
 * the intro dialogue. Each test drives the game with command strings passed to Play.Do: "press"
 * calls a handler in a scene, "type" enters text and "wait" lets time pass. It then checks the
 * scene name, the shown objects, UI text, printed messages and PlayerPrefs keys. Host.Start and
 * Play.NewGame are called partway through some tests to act as a later run of the game.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests
{
    /// <summary>
    /// xUnit makes a new instance for each Fact, so every test begins from the state Play.NewGame
    /// sets up.
    /// </summary>
    public StartTests() { Play.NewGame(); }

    /// <summary>
    /// Before each "type", the matching Touch handler is pressed, so that text goes into that
    /// field; SendResult then submits the form.
    /// </summary>
    static void SignUp(string user, string email, string pass)
    {
        Play.Do("press TitleScreen HitCreateButton", "press TitleScreen TouchOpenUserName", "type " + user,
            "press TitleScreen TouchOpenEmail", "type " + email, "press TitleScreen TouchOpenPass", "type " + pass,
            "press TitleScreen SendResult");
    }

    [Fact]
    public void StartGameFillsTheLoadingSliderAndLoadsTheDeckChoice_TitleLoadsTheTitleAgain()
    {
        // Pressing Title after opening the create panel must bring back the first title layout,
        // with CreateButton shown again.
        Play.Do("press TitleScreen HitCreateButton", "press TitleScreen Title", "wait 1");
        Assert.Equal("TitleScreen", Play.Scene);
        Assert.True(Play.Shown("CreateButton"));

        Play.Do("press TitleScreen StartGame");
        Assert.True(Play.Shown("LoadingPanel"));
        Slider slider = Play.Get<Slider>("LoadingPanel/Slider");
        float filled = 0;
        // Engine.Time reaching 10 ends the loop, so a load that never leaves the title scene fails
        // the asserts instead of hanging the test.
        while (Play.Scene == "TitleScreen" && Engine.Time < 10)
        {
            Engine.Step();
            // The peak value is kept across steps, so the later scene change does not lose the
            // reading; Unity's bool test on the slider skips destroyed objects.
            if (slider) filled = System.Math.Max(filled, slider.value);
        }
        // With precision 1, both values are rounded to one decimal place, so the highest fill seen
        // must come out as 90.0.
        Assert.Equal(90, filled, 1);
        Assert.Equal("SelectFirstDeck", Play.Scene);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TypingGoesIntoTheChosenField_ACreatedAccountStartsTheGameAndSignsInOnTheNextRun()
    {
        // A temp file holds the accounts, so the second run below can sign in with the account the
        // first run created; finally deletes the file either way.
        string file = Path.GetTempFileName();
        try
        {
            SignInService.FilePath = file;
            Play.Do("press TitleScreen HitCreateButton");
            Assert.False(Play.Shown("CreateButton"));
            Assert.False(Play.Shown("LoginButton"));
            Assert.True(Play.Shown("InputPanel"));
            Assert.True(Play.Shown("ConfirmButton"));
            SignUp("Ana", "ana@example.com", "secret");
            Assert.Equal("Ana", Play.Get<Text>("InputPanel/UserName").text);
            Assert.Equal("ana@example.com", Play.Get<Text>("InputPanel/Email").text);
            Assert.Equal("secret", Play.Get<Text>("InputPanel/Pass").text);
            Play.Do("wait 1");
            Assert.Equal("SelectFirstDeck", Play.Scene);

            Play.NewGame();
            // FilePath is set again after NewGame, so sign-in reads the same file that sign-up
            // wrote.
            SignInService.FilePath = file;
            Play.Do("press TitleScreen HitLoginButton", "press TitleScreen TouchOpenEmail", "type ana@example.com",
                "press TitleScreen TouchOpenPass", "type secret", "press TitleScreen SendResult", "wait 1");
            Assert.Equal("SelectFirstDeck", Play.Scene);
        }
        finally { File.Delete(file); }
    }

    [Fact]
    public void RefusedAccountsKeepThePanelAndLogTheReason()
    {
        SignUp("Ana", "ana@example.com", "");
        Play.Do("wait 1");
        Assert.True(Play.Printed("Every field must be filled."));
        Assert.True(Play.Shown("InputPanel"));
        // The Pass field is still the chosen one, so "secret" fills it; this creates the ana
        // account that the later checks use.
        Play.Do("type secret", "press TitleScreen SendResult", "wait 1");

        Host.Start();
        // The account from above still exists after Host.Start, which the "already taken" message
        // for the same e-mail confirms.
        SignUp("Bia", "ana@example.com", "other");
        Assert.True(Play.Printed("The e-mail ana@example.com is already taken."));

        Host.Start();
        Play.Do("press TitleScreen HitLoginButton", "press TitleScreen TouchOpenEmail", "type bia@example.com",
            "press TitleScreen TouchOpenPass", "type secret", "press TitleScreen SendResult");
        Assert.True(Play.Printed("No account has the e-mail bia@example.com."));
        // After a refused sign-in the panel stays open, so the fields can be filled again without
        // pressing HitLoginButton.
        Play.Do("press TitleScreen TouchOpenEmail", "type ana@example.com", "press TitleScreen TouchOpenPass", "type wrong",
            "press TitleScreen SendResult", "wait 1");
        Assert.True(Play.Printed("Wrong password."));
        Assert.Equal("TitleScreen", Play.Scene);
        Assert.True(Play.Shown("InputPanel"));
    }

    [Fact]
    public void TheChosenFirstDeckIsGrantedAndSet_AReturningPlayerGoesOnToTheStages()
    {
        Play.Do("press TitleScreen StartGame", "wait 1");
        // The start position is saved to check that a choice left unconfirmed puts the deck back.
        Vector3 hawkmonPlace = Play.Find("HawkmonDeck").transform.position;
        Play.Do("press SelectFirstDeck CallRoutine");
        Assert.Equal(15, Play.Find("HawkmonDeck").transform.position.y);
        // Choosing without confirming grants nothing; after 4 seconds the deck is back in place
        // and the Choose1 prompt shows.
        Play.Do("press SelectFirstDeck SelectHawkmon", "wait 4");
        Assert.False(PlayerPrefs.HasKey("HawkmonGet"));
        Assert.Equal(hawkmonPlace, Play.Find("HawkmonDeck").transform.position);
        Assert.True(Play.Shown("Dialogo2/Choose1"));

        // Once confirmed, each of the seven Hawkmon cards gets both a Get and a Set key of 1, and
        // only that deck stays, moved to DeckPlace.
        Play.Do("press SelectFirstDeck CanSelectDeckDialogue", "press SelectFirstDeck SelectHawkmon", "wait 0.8");
        foreach (string card in new[] { "Poromon", "Hawkmon", "Love Egg", "Botamon", "Bukamon", "Magic Rocket", "Red Potion" })
        {
            Assert.Equal(1, PlayerPrefs.GetInt(card + "Get"));
            Assert.Equal(1, PlayerPrefs.GetInt(card + "Set"));
        }
        Assert.False(PlayerPrefs.HasKey("VeemonGet"));
        Assert.False(Play.Shown("VeemonDeck"));
        Assert.False(Play.Shown("ArmadillomonDeck"));
        Assert.Equal(Play.Find("DeckPlace").transform.position, Play.Find("HawkmonDeck").transform.position);
        Assert.Equal(1, PlayerPrefs.GetInt("NewSavedGame4"));
        Play.Do("wait 1");
        Assert.True(Play.Shown("LoadingCards"));
        Assert.False(Play.Shown("Dialogo3/Ready1"));
        // Ready1 shows only after the LoadingCards wait, not within the first second.
        Play.Do("wait 5");
        Assert.True(Play.Shown("Dialogo3/Ready1"));
        Play.Do("press SelectFirstDeck LoadNextScene", "wait 1");
        Assert.Equal("Stages", Play.Scene);

        // On a later run with a saved deck, StartGame leads to Stages instead of the deck choice.
        Host.Start();
        Play.Do("press TitleScreen StartGame", "wait 2");
        Assert.Equal("Stages", Play.Scene);
    }

    [Fact]
    public void ADialoguePageShowsItsSpeakerAndMessage_NextShowsTheFollowingPage_TheLastCloses()
    {
        Play.Do("press TitleScreen StartGame", "wait 1");
        Assert.Equal("Guide", Play.Get<Text>("Intro1/Name").text);
        Assert.StartsWith("Welcome, tamer!", Play.Get<Text>("Intro1/Message").text);
        Play.Do("press Intro1 nextDialogue");
        Assert.False(Play.Shown("Intro1"));
        Assert.True(Play.Shown("Intro2"));
        Assert.Equal("Every tamer starts with a deck. Let me show you three.", Play.Get<Text>("Intro2/Message").text);
        // Pressing next on the last page hides it without opening another page.
        Play.Do("press Intro2 nextDialogue");
        Assert.False(Play.Shown("Intro2"));
        Assert.False(Play.Shown("Intro1"));
        Assert.Empty(Engine.Errors);
    }
}

// The host's scenes, built in code in the shape the scripts index: each scene's objects go under
// one inactive root named "Scene", every field is wired, and then the root is woken. Buttons are
// objects with a Text label; a player presses them by calling the public method on the script's
// object (see the README). Scenes that are not listed here load empty.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Build(string scene)
    {
        GameObject root = new GameObject("Scene");
        root.SetActive(false);
        switch (scene)
        {
            case "TitleScreen": TitleScreenScene(root); break;
            case "SelectFirstDeck": SelectFirstDeckScene(root); break;
        }
        root.SetActive(true);
    }

    // ---- building blocks ----

    public static GameObject Obj(string name, GameObject parent, bool active = true, float x = 0, float y = 0)
    {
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
        label.text = text;
        return label;
    }

    static LoadingScreen Loading(GameObject root)
    {
        LoadingScreen loading = Add<LoadingScreen>(Obj("LoadingScreen", root));
        loading.parent = Obj("LoadingPanel", root, false);
        Label("Label", loading.parent, "Loading...");
        loading.slider = Add<Slider>(Obj("Slider", loading.parent));
        return loading;
    }

    /// <summary>A chain of Dialogue pages (name, speaker, message), the first one shown.</summary>
    static GameObject Dialogues(string name, GameObject parent, bool active, params string[] pages)
    {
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
        title.inputPanel = Obj("InputPanel", root, false);
        Label("UserNameLabel", title.inputPanel, "User name:");
        title.userNameText = Label("UserName", title.inputPanel, "");
        Label("EmailLabel", title.inputPanel, "E-mail:");
        title.emailText = Label("Email", title.inputPanel, "");
        Label("PassLabel", title.inputPanel, "Password:");
        title.passText = Label("Pass", title.inputPanel, "");
        title.activeText = title.userNameText;
        title.confimButton = Label("ConfirmButton", root, "Confirm", false).gameObject;
        Loading(root);
    }

    static void SelectFirstDeckScene(GameObject root)
    {
        SelectFirstDeck select = Add<SelectFirstDeck>(Obj("SelectFirstDeck", root));
        select.veemonDeck = Label("VeemonDeck", root, "Veemon Deck", false, -5, 0).gameObject;
        select.hawkmonDeck = Label("HawkmonDeck", root, "Hawkmon Deck", false, 0, 0).gameObject;
        select.armadillomonDeck = Label("ArmadillomonDeck", root, "Armadillomon Deck", false, 5, 0).gameObject;
        select.placeHolder = Obj("DeckPlace", root, true, 0, -3);
        Dialogues("Dialogo1", root, true,
            "Intro1", "Guide", "Welcome, tamer! Pets fight for you here, and they grow as they eat.",
            "Intro2", "Guide", "Every tamer starts with a deck. Let me show you three.");
        select.dialogo2 = Dialogues("Dialogo2", root, false,
            "Choose1", "Guide", "Each deck holds a pet and the egg that makes it stronger.",
            "Choose2", "Guide", "Pick the deck you like.");
        select.dialogo3 = Dialogues("Dialogo3", root, false,
            "Ready1", "Guide", "Your cards are ready. Off to the stages!");
        select.sliderLoadingCards = Obj("LoadingCards", root, false);
        Label("Label", select.sliderLoadingCards, "Loading cards...");
        Add<Slider>(select.sliderLoadingCards);
        Loading(root);
    }
}

using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>Starts the game as the example does, on empty prefs, and plays commands.</summary>
public static class Play
{
    public static void NewGame(int seed = 1)
    {
        Engine.Reset();
        Engine.Echo = false;
        UnityEngine.Random.InitState(seed);
        Host.Start();
    }

    /// <summary>A new game through the first-deck choice (the Veemon deck), arriving at the stage map.</summary>
    public static void NewGameAtStages(int seed = 1)
    {
        NewGame(seed);
        Do("press TitleScreen StartGame", "wait 1", "press SelectFirstDeck CallRoutine", "wait 5",
            "press SelectFirstDeck CanSelectDeckDialogue", "press SelectFirstDeck SelectVeemon", "wait 6",
            "press SelectFirstDeck LoadNextScene", "wait 1");
    }

    /// <summary>Loads a scene again, keeping the prefs, as a later visit does.</summary>
    public static void Visit(string scene)
    {
        SceneManager.LoadScene(scene);
        Do("wait 0.5");
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands) Host.Command(command);
    }

    public static string Scene { get { return SceneManager.GetActiveScene().name; } }
    public static GameObject Find(string path) { return Host.Find(path); }
    public static T Get<T>(string path) { return Host.Find(path).GetComponent<T>(); }
    public static bool Shown(string path) { GameObject go = Host.Find(path); return go != null && go.activeInHierarchy; }
    public static bool Printed(string line) { return Engine.Output.Contains(line); }
}

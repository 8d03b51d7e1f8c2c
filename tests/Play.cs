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

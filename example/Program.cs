// Starts the game: loads the saved progress (prefs.txt) and accounts (accounts.txt) from the
// working folder, seeds Random when a seed is given, then reads the player's commands from standard
// input until it ends, and saves the progress.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        PlayerPrefs.Load("prefs.txt");
        SignInService.FilePath = "accounts.txt";
        if (args.Length > 0) UnityEngine.Random.InitState(int.Parse(args[0]));
        Host.Start();
        string line;
        while ((line = Console.ReadLine()) != null) Host.Command(line);
        PlayerPrefs.Save();
    }
}

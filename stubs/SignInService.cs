// Stand-in for the online sign-in service behind the title screen's account panel. It keeps the
// accounts (user name, e-mail, password) it is given, in a file when the host names one, so an
// account made in one run signs in on the next; it answers only from what it holds.
using System.Collections.Generic;
using System.IO;

public static class SignInService
{
    /// <summary>Where the accounts are kept between runs; null keeps them in memory only.</summary>
    public static string FilePath;

    static List<string[]> accounts;

    static List<string[]> Accounts()
    {
        if (accounts != null) return accounts;
        accounts = new List<string[]>();
        if (FilePath != null && File.Exists(FilePath))
            foreach (string line in File.ReadAllLines(FilePath))
            {
                string[] fields = line.Split('\t');
                if (fields.Length == 3) accounts.Add(fields);
            }
        return accounts;
    }

    static string[] Find(string email)
    {
        foreach (string[] account in Accounts())
            if (account[1] == email) return account;
        return null;
    }

    public static bool CreateAccount(string userName, string email, string password, out string error)
    {
        error = null;
        if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(email) || string.IsNullOrEmpty(password))
            error = "Every field must be filled.";
        else if (Find(email) != null)
            error = "The e-mail " + email + " is already taken.";
        if (error != null) return false;
        Accounts().Add(new[] { userName, email, password });
        if (FilePath != null) File.AppendAllLines(FilePath, new[] { userName + "\t" + email + "\t" + password });
        return true;
    }

    public static bool SignIn(string email, string password, out string error)
    {
        string[] account = Find(email);
        error = account == null ? "No account has the e-mail " + email + "."
            : account[2] != password ? "Wrong password." : null;
        return error == null;
    }

    /// <summary>Forgets what is held in memory, so the file (if any) is read again.</summary>
    public static void Reset() { accounts = null; }
}

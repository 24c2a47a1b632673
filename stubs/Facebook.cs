// Stand-in for the Facebook SDK: only the names the game's scripts use. Sign-in is not rebuilt,
// so no one is ever logged in.
using UnityEngine;

public static class FB
{
    public static bool IsLoggedIn
    {
        get { return false; }
    }
}

/// <summary>The result handed to a login callback; it carries nothing here.</summary>
public class FBResult
{
}

public static class Util
{
    public static void Log(string message)
    {
        Debug.Log(message);
    }
}

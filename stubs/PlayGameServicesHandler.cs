// Stand-in for the games service (sign-in, achievements, leaderboard): nothing is sent; the sign-in state, best score and unlocked achievement ids are kept in public fields and logged.
using UnityEngine;
using System.Collections.Generic;

public enum SignInEvent { None }

public class PlayGameServicesHandler : ServiceStandIn<PlayGameServicesHandler>
{
	// What was asked of the stand-in.
	public bool signedIn;
	public int achievementsShown;
	public int leaderboardsShown;
	public int scoresPushed;
	public long bestScore;
	public List<string> unlockedAchievements = new List<string>();

	public bool IsSignedIn()
	{
		return signedIn;
	}

	public void AuthenticateOrLogin(SignInEvent signInEvent)
	{
		signedIn = true;
		Debug.Log("[PlayGameServicesHandler stand-in] signed in (" + signInEvent + ")");
	}

	public void Logout()
	{
		signedIn = false;
		Debug.Log("[PlayGameServicesHandler stand-in] signed out");
	}

	public void ShowAcheivements()
	{
		achievementsShown++;
		Debug.Log("[PlayGameServicesHandler stand-in] achievements shown");
	}

	public void ShowLeaderBoard()
	{
		leaderboardsShown++;
		Debug.Log("[PlayGameServicesHandler stand-in] leaderboard shown");
	}

	public void PushScoreToLeaderBoard(long score)
	{
		scoresPushed++;
		if (score > bestScore)
			bestScore = score;
		Debug.Log("[PlayGameServicesHandler stand-in] score pushed: " + score + " best: " + bestScore);
	}

	public void UnlockAchievement(string id)
	{
		if (!unlockedAchievements.Contains(id))
			unlockedAchievements.Add(id);
		Debug.Log("[PlayGameServicesHandler stand-in] achievement unlocked: " + id);
	}
}

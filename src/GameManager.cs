using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the level's tally: fish eaten, scuba divers killed, the score and the rare species found.
/// </summary>
public class GameManager : MonoBehaviour {

	public static GameManager Instance;

	public int mi_fishesEaten;
	public int mi_scubaDiversKilled;
	public int mi_score;
	public List<e_TYPES_OF_FISH> mlist_rareFishesFound = new List<e_TYPES_OF_FISH>();

	void Awake()
	{
		Instance = this;
	}

	public void OnEatingFishes(e_TYPES_OF_FISH _fishType)
	{
		mi_fishesEaten++;
		Debug.Log("Fish eaten: " + _fishType + " total: " + mi_fishesEaten);
	}

	public void OnScoreByEating(int _points)
	{
		mi_score += _points;
		Debug.Log("Score: " + mi_score);
	}

	public void OnScubaDiversDead()
	{
		mi_scubaDiversKilled++;
		Debug.Log("Scuba divers killed: " + mi_scubaDiversKilled);
	}

	/// <summary>
	/// Each rare species is kept once, however many of it are eaten.
	/// </summary>
	public void OnFindRareFishes(e_TYPES_OF_FISH _fishType)
	{
		if (!mlist_rareFishesFound.Contains(_fishType))
		{
			mlist_rareFishesFound.Add(_fishType);
			Debug.Log("Rare fish found: " + _fishType);
		}
	}
}

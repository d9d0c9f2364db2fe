using UnityEngine;

/// <summary>
/// PlayerPrefs key names.
/// </summary>
public class GameEnums {
	public const string NoAdsDone = "NoAdsDone";
	public const string Score = "Score";
}

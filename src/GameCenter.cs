using UnityEngine;

public class GameCenter
{
	private const string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";
	
	/// <summary>
	/// Reports the number of solved puzzles to the leaderboard.
	/// </summary>
	public static void reportScoreToBoard()
	{
		int score = new GameData().countNumberCurrentPuzzle();
		Social.ReportScore(score, LEADERBOARD_ID, delegate(bool success) {
			Debug.Log("reportScoreToBoard: " + success);
		});
	}
}

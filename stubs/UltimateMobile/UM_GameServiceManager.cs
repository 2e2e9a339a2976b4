// Stand-in for Ultimate Mobile's game services: the boards keep the best score submitted to each, and the
// leaderboard UI prints them.
using System;
using System.Collections.Generic;

public class UM_GameServiceManager : SA_Singleton<UM_GameServiceManager>
{
	readonly SortedDictionary<string, long> bestScores = new SortedDictionary<string, long> ();

	public void Connect ()
	{
	}

	public void SubmitScore (string leaderboardId, long score)
	{
		long best;
		if (!bestScores.TryGetValue (leaderboardId, out best) || score > best) {
			bestScores [leaderboardId] = score;
		}
	}

	public void ShowLeaderBoardsUI ()
	{
		List<string> boards = new List<string> ();
		foreach (KeyValuePair<string, long> board in bestScores) {
			boards.Add (board.Key + " " + board.Value);
		}
		Console.WriteLine ("leaderboards: " + string.Join (", ", boards));
	}
}

/*
 * Picks a random level from those whose PlayerPrefs flag level_N is 0, clearing all flags and
 * starting over once none is left.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChooseRandomLevel : MonoBehaviour
{
		public static ChooseRandomLevel chooseRandomLevel;

		void Awake ()
		{
				chooseRandomLevel = this;
		}

		//a random level from 1 to totalLevel among the levels not won yet
		public int startChooseRandomLevel ()
		{
				int totalLevel = GameController.gamecontroller.totalLevel;
				int countTotalLevelTrue = PlayerPrefs.GetInt ("countTotalLevelTrue", totalLevel);
				List<int> levelNotWin = getLevelNotWin (totalLevel);

				// With totalLevel 3 and all three flags nonzero, the list is empty, so the flags
				// are reset and the pick comes from 1, 2, 3; a stored count of zero or below also
				// resets.
				if (countTotalLevelTrue <= 0 || levelNotWin.Count == 0) {
						for (int i = 1; i <= totalLevel; i++) {
								PlayerPrefs.SetInt ("level_" + i, 0);
						}
						countTotalLevelTrue = totalLevel;
						levelNotWin = getLevelNotWin (totalLevel);
				}

				PlayerPrefs.SetInt ("countTotalLevelTrue", countTotalLevelTrue);

				return levelNotWin [Random.Range (0, levelNotWin.Count)];
		}

		List<int> getLevelNotWin (int totalLevel)
		{
				List<int> levelNotWin = new List<int> ();

				for (int i = 1; i <= totalLevel; i++) {
						if (PlayerPrefs.GetInt ("level_" + i) == 0) {
								levelNotWin.Add (i);
						}
				}

				return levelNotWin;
		}
}

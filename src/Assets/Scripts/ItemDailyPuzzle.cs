using UnityEngine;
using UnityEngine.UI;

public class ItemDailyPuzzle : MonoBehaviour
{
	/// <summary>
	/// Each instance's Awake overwrites this, so right after Instantiate it refers to the new item
	/// and MenuModePlay fills it through here.
	/// </summary>
	public static ItemDailyPuzzle itemDailyPuzzle;

	//children in this order: MenuModePlay reads the name from child 0 and the status icon from child 3
	public Text txtDailyName;
	public Text txtDailyDate;
	public GameObject iconCoin;
	public Image iconStatusDaily;

	public string dailyPuzzleNumber;
	public string dailyPuzzleStatus;
	public string fileNameDataForDaily;

	void Awake()
	{
		itemDailyPuzzle = this;
	}

	public void ButtonDailyPuzzle()
	{
		MenuModePlay.menuModePlay.processClickDailyPuzzle (dailyPuzzleNumber, dailyPuzzleStatus, fileNameDataForDaily);
	}
}

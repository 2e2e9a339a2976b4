/*
 * Runs the mode-select menu: the Level and FreeStyle buttons, links to home and more games, and a
 * seven-entry daily puzzle list kept in ListDailyMisson.xml. On each open, processUpdateListDaily
 * shifts the list forward by the days that have passed, and then readDailyListXMLToView rebuilds
 * the rows from the file. A daily row moves from "download" to "play" to "done". The transitions
 * come from processClickDailyPuzzle, DownloadDailyPuzzle and WinDailyPuzzle, all of which write
 * the status through editNodeXML. The tempDailyCurrent fields carry the chosen puzzle from the
 * click to the win. arrayLevelCurrent gathers the level file names in use, so newly picked levels
 * avoid repeats.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

public class MenuModePlay : MonoBehaviour
{
	public static MenuModePlay menuModePlay;

	public GameObject btnLevelMode;
	public GameObject btnFreeStyleMode;
	public GameObject btnHome;
	public GameObject btnMoreGame;

	public GameObject WrapDailyItem;

	public GameObject prefabItemDaily;

	public Sprite iconDailyDownload;
	public Sprite iconDailyPlay;
	public Sprite iconDailyDone;
	public Sprite iconDailyProcess;

	public Sprite bgDaily1;
	public Sprite bgDaily2;
	public Sprite bgDaily3;

	private GameObject ItemDaily;

	public string tempDailyCurrent;
	public string tempDailyCurrentLevel;

	List<string> arrayLevelCurrent = new List<string>();

	public Text txtLevel;

	bool completeAllDailyMission = true;

	void Awake()
	{
		menuModePlay = this;
	}


	public void startMenuModePlay()
	{
		// Unity's integer Random.Range excludes its upper bound, so the two arguments fall in 1–4
		// and 5–14.
		StartCoroutine(GameController.gamecontroller.RestartButtonID(btnMoreGame,"rotateBtnMoreMenuMode",UnityEngine.Random.Range(1,5),UnityEngine.Random.Range(5,15)));

		if(PlayerPrefs.GetInt("StageXMLListDaily",0) == 1)
		{
			// If the update or the read throws for any reason, the list is regenerated from
			// scratch and read again.
			try
			{
				processUpdateListDaily ();
				readDailyListXMLToView ();
			}
			catch
			{
				File.WriteAllText(GameController.gamecontroller.getPath()+"/ListDailyMisson.xml", CreateDailyListXML ());
				readDailyListXMLToView ();
			}
		}
		else
		{
			File.WriteAllText(GameController.gamecontroller.getPath()+"/ListDailyMisson.xml", CreateDailyListXML ());
			PlayerPrefs.SetInt("StageXMLListDaily",1);
			// The flag is now 1, so this recursive call takes the update-and-read branch once.
			startMenuModePlay ();
		}







		txtLevel.text = PlayerPrefs.GetInt ("levelSaveLevel", 1).ToString ();
	}

	public void readDailyListXMLToView()
	{
		ClearListItemDaily ();
		// The flag is reset on every rebuild. Any row in "download" or "play" clears it, and
		// checkCompeleAllInListDaily reports it.
		completeAllDailyMission = true;

		float heightOfList = 0;

		string sPath = GameController.gamecontroller.getPath()+"/ListDailyMisson.xml";
		using XmlReader reader = XmlReader.Create(sPath);
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.Load(reader);
		XmlNodeList List1 = xmlDoc.GetElementsByTagName("List");

		foreach (XmlNode node1 in List1)
		{

			XmlNodeList List2 = node1.ChildNodes;


			for (int j=0; j<List2.Count; j++)
			{
				XmlNode node2 = List2.Item(j);
				ItemDaily = Instantiate(prefabItemDaily, new Vector2 (0, 0), Quaternion.identity) as GameObject;
				ItemDaily.transform.parent = WrapDailyItem.transform;
				ItemDaily.transform.localScale = new Vector3(1,1,1);
				// Rows are 115 units apart, starting at y = 0, so row 2 sits at -230.
				ItemDaily.transform.localPosition = new Vector3(0,(j*(-115)),0);

				// Rows alternate between bgDaily1 (even index) and bgDaily2 (odd index). A "done"
				// row is overwritten with bgDaily3 below.
				if(j%2==0)
				{
					ItemDaily.GetComponent<Button>().image.sprite = bgDaily1;
				}
				else
				{
					ItemDaily.GetComponent<Button>().image.sprite = bgDaily2;
				}
				ItemDailyPuzzle.itemDailyPuzzle.txtDailyName.text = LanguageController.languageController.tempModeDaily+" #"+node2.Attributes["name"].Value;
				ItemDailyPuzzle.itemDailyPuzzle.dailyPuzzleNumber = node2.Attributes["name"].Value;
				// The date is shown like "Mar. 5, 2024", parsed from the stored short date.
				ItemDailyPuzzle.itemDailyPuzzle.txtDailyDate.text = Convert.ToDateTime( node2.Attributes["date"].Value).ToString("MMM. d, yyyy");
				ItemDailyPuzzle.itemDailyPuzzle.fileNameDataForDaily = node2.Attributes["file"].InnerText;
				//add to list
				arrayLevelCurrent.Add(node2.Attributes["file"].InnerText);

				string status = node2.Attributes["status"].InnerText;
				ItemDailyPuzzle.itemDailyPuzzle.dailyPuzzleStatus = status;

				if(status == "download")
				{
					ItemDailyPuzzle.itemDailyPuzzle.iconStatusDaily.sprite = iconDailyDownload;
					ItemDailyPuzzle.itemDailyPuzzle.iconCoin.SetActive(true);
					completeAllDailyMission = false;

				}
				else if(status == "play")
				{
					
					ItemDailyPuzzle.itemDailyPuzzle.iconStatusDaily.sprite = iconDailyPlay;
					ItemDailyPuzzle.itemDailyPuzzle.iconCoin.SetActive(true);
					completeAllDailyMission = false;

				}
				else if(status == "done")
				{
					ItemDailyPuzzle.itemDailyPuzzle.iconStatusDaily.sprite = iconDailyDone;
					ItemDailyPuzzle.itemDailyPuzzle.iconCoin.SetActive(false);
					ItemDaily.GetComponent<Button>().image.sprite = bgDaily3;
				}


			}
			// Seven entries give a height of 805.
			heightOfList = List2.Count*115;
		}

		ResizeListData (heightOfList);
		reader.Close ();


	}


	public string CreateDailyListXML()
	{
		// Entry "1" is today, and entry i+1 is i days ago, so entry "7" is six days back. Each
		// file is a level_N that is not yet in arrayLevelCurrent. Picks repeat until an unused one
		// comes up, and each pick is recorded so later entries avoid it.
		var xmlStringList="<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<List>\n";
		DateTime dayNow = DateTime.Now;
		int randomLevel = 1;
		string levelrandomAndCheck = string.Empty;

		for (int i = 0; i < 7; i++)
		{

			xmlStringList += "<Daily name=\""+(i+1)+"\"";
			xmlStringList+= " date=\""+dayNow.AddDays (-i).ToShortDateString()+"\"";
			xmlStringList+= " status=\""+"download"+"\"";

			do
			{
				randomLevel = ChooseRandomLevel.chooseRandomLevel.startChooseRandomLevel ();
				levelrandomAndCheck = "level_"+randomLevel;
			}
			while(arrayLevelCurrent.Contains(levelrandomAndCheck));

			arrayLevelCurrent.Add(levelrandomAndCheck);

			xmlStringList+= " file=\""+levelrandomAndCheck+"\"/>\n";

		}
		xmlStringList+="</List>";
		return xmlStringList;
	}

	public void ClearListItemDaily()
	{
		GameObject[] DailyItemInList = GameObject.FindGameObjectsWithTag ("DailyItemInList");
		foreach (GameObject item in DailyItemInList) {
			Destroy (item);
		}
	}

	public void ResizeListData(float heightOfList)
	{
		RectTransform rt = WrapDailyItem.GetComponent<RectTransform>();
		rt.sizeDelta = new Vector2(0,heightOfList);
	}


	public void processClickDailyPuzzle(string dailyPuzzleNumber,string dailyPuzzleStatus, string fileNameDataForDaily)
	{
		tempDailyCurrent = dailyPuzzleNumber;
		tempDailyCurrentLevel = fileNameDataForDaily;

		// A "done" status, or any other value, does nothing beyond storing the temp fields.
		if(dailyPuzzleStatus == "download")
		{
			if(!GameController.gamecontroller.checkConnection())
			{
				GameController.gamecontroller.MenuShowAlert_Show();
				MenuShowAlert.menuShowAlert.startMenuShowAlert(LanguageController.languageController.noconnectionStr);
			}
			else
			{
				DownloadDailyPuzzle (dailyPuzzleNumber);
			}
		}
		else if(dailyPuzzleStatus == "play")
		{
			PlayDailyPuzzle (dailyPuzzleNumber,fileNameDataForDaily);
		}

	}

	public void PlayDailyPuzzle (string dailyPuzzleNumber,string fileNameDataForDaily)
	{
		PlayerPrefs.SetString ("ItemSelectedMode","Daily");
		startButtonPlay(fileNameDataForDaily);
	}

	public void WinDailyPuzzle ()
	{
		editNodeXML (tempDailyCurrent, "done");
		// Marks the level as finished by storing 1 under a PlayerPrefs key named after its file,
		// such as level_12.
		PlayerPrefs.SetInt(tempDailyCurrentLevel,1);

	}
	public void DownloadDailyPuzzle(string dailyPuzzleNumber)
	{

		for(int i = 0 ; i < WrapDailyItem.transform.childCount ; i++)
		{
			// The matching row is found by comparing its first child's text with the label built
			// in readDailyListXMLToView. The fourth child holds the status icon and its tween.
			if(WrapDailyItem.transform.GetChild(i).GetChild(0).GetComponent<Text>().text == LanguageController.languageController.tempModeDaily+" #"+dailyPuzzleNumber)
			{
				WrapDailyItem.transform.GetChild(i).GetChild(3).GetComponent<Image>().sprite = iconDailyProcess;
				WrapDailyItem.transform.GetChild(i).GetChild(3).GetComponent<DOTweenAnimation>().DORestart(false);

			}
		}

			// This method fetches no data. It sets the status to "play" and redraws the list after
			// 2 seconds.
			editNodeXML (dailyPuzzleNumber, "play");
			StartCoroutine(DelayDownloadDailyPuzzle());



	}

	public IEnumerator DelayDownloadDailyPuzzle()
	{
		yield return new WaitForSeconds(2f);
		readDailyListXMLToView ();
	}

	public void editNodeXML(string dailyPuzzleNumber, string dailyPuzzleStatus)
	{
		string sPath = GameController.gamecontroller.getPath()+"/ListDailyMisson.xml";
		XmlDocument xmlDoc = new XmlDocument();

		xmlDoc.Load(sPath);

		// An entry with that name must exist. If none does, node is null and the next line throws.
		XmlNode node = xmlDoc.SelectSingleNode("List/Daily[@name=\""+dailyPuzzleNumber+"\"]");
		node.Attributes["status"].Value = dailyPuzzleStatus;
		xmlDoc.Save(sPath);


	}


	public void processUpdateListDaily()
	{

		string sPath = GameController.gamecontroller.getPath()+"/ListDailyMisson.xml";
		XmlDocument xmlDoc = new XmlDocument();

		xmlDoc.Load(sPath);
		// Every listed level is recorded first, so the replacements picked below avoid them.
		foreach (XmlNode nodeItem in xmlDoc.SelectNodes("List/Daily")) arrayLevelCurrent.Add(nodeItem.Attributes["file"].Value);

		XmlNode node = xmlDoc.SelectSingleNode("List/Daily[@name=\"1\"]");
		DateTime dateItemFirst = Convert.ToDateTime (node.Attributes["date"].Value);
		// Round-tripping through the short date string drops the time of day, so the day
		// difference counts whole calendar days.
		DateTime dateNowNoAm = Convert.ToDateTime (DateTime.Now.ToShortDateString());

		int totalDaysOldVsNow = (int)(dateNowNoAm - dateItemFirst).TotalDays;

		//have 7 item
		if(totalDaysOldVsNow <= 0)
		{
			//nothing do
		}
		else if(totalDaysOldVsNow >0 && totalDaysOldVsNow < 7)
		{
			//old
			for(int i =7 ; i > 7-totalDaysOldVsNow ; i--)
			{
				//find node
				XmlNode nodeOld = xmlDoc.SelectSingleNode("List/Daily[@name=\""+i+"\"]");
				string fileDelete = nodeOld.Attributes["file"].Value;
				deleteFileItem (fileDelete);
				//remove level old
				try
				{
					arrayLevelCurrent.Remove (fileDelete);
				}
				catch
				{
					
				}

				//remove item old 
				XmlNodeList nodeOldRemove = xmlDoc.SelectNodes("List/Daily[@name=\""+i+"\"]");
				nodeOldRemove[0].ParentNode.RemoveChild (nodeOldRemove[0]);
			}
			// The remaining entries shift up by d. For d = 2, names 5→7, 4→6, 3→5, 2→4 and 1→3 are
			// renamed in that order. Going downward means each target name is already free, so no
			// lookup matches two nodes.
			int newIndexItem = 7-totalDaysOldVsNow;
			for(int i = 7 ; i > totalDaysOldVsNow ; i--)
			{
				XmlNode nodeRename = xmlDoc.SelectSingleNode("List/Daily[@name=\""+newIndexItem+"\"]");
				nodeRename.Attributes["name"].Value = i.ToString();
				newIndexItem--;
			}
			for(int i = totalDaysOldVsNow ; i >0  ; i--)
			{
				//find node
				XmlNode nodeList = xmlDoc.SelectSingleNode("//List");
				//add
				XmlNode nodeNew = xmlDoc.CreateNode(XmlNodeType.Element, "Daily", null);

				//set attribute
				XmlAttribute attNameItem = xmlDoc.CreateAttribute("name");
				attNameItem.Value = i.ToString();

				XmlAttribute attDateItem = xmlDoc.CreateAttribute("date");
				// Each new entry is inserted at the front, and name i is dated d-(i-1) days after
				// the old first date. With d = 2, entry "2" gets old+1 and entry "1" gets old+2,
				// which is today.
				attDateItem.Value = dateItemFirst.AddDays(totalDaysOldVsNow-(i-1)).ToShortDateString();

				XmlAttribute attStatusItem = xmlDoc.CreateAttribute("status");
				attStatusItem.Value = "download";

				XmlAttribute attFileItem = xmlDoc.CreateAttribute("file");

				int randomLevel = 1;
				string levelrandomAndCheck = string.Empty;

				do
				{
					randomLevel = ChooseRandomLevel.chooseRandomLevel.startChooseRandomLevel ();
					levelrandomAndCheck = "level_"+randomLevel;
				}
				while(arrayLevelCurrent.Contains(levelrandomAndCheck));

				arrayLevelCurrent.Add(levelrandomAndCheck);
				attFileItem.Value = levelrandomAndCheck;

				//end set attribute
				nodeNew.Attributes.Append(attNameItem);
				nodeNew.Attributes.Append(attDateItem);
				nodeNew.Attributes.Append(attStatusItem);
				nodeNew.Attributes.Append(attFileItem);
				nodeList.InsertBefore(nodeNew, nodeList.FirstChild);

			}
			xmlDoc.Save(sPath);
		}

		else
		{
			//before remove
			for(int i = 1 ; i <= 7 ; i++)
			{
				//find node
				XmlNode nodeOld = xmlDoc.SelectSingleNode("List/Daily[@name=\""+i+"\"]");
				string fileDelete = nodeOld.Attributes["file"].Value;
				deleteFileItem (fileDelete);
			}

			//case over than 7 days
			File.WriteAllText(GameController.gamecontroller.getPath()+"/ListDailyMisson.xml",CreateDailyListXML());

		}

	}

	public void deleteFileItem(string fileDelete)
	{
		string path = GameController.gamecontroller.getPath();

		for(int i = 1 ; i <=5 ; i++)
		{
			try
			{
				// Each daily puzzle has five save files: saveDaily, the level name, then _1 to _5.
				// Exceptions from any delete are ignored.
				File.Delete(path+"/saveDaily"+fileDelete+"_"+i+".bytes");
			}catch
			{

			}
		}
	}


	public void ButtonLevelMode ()
	{
		StartCoroutine(GameController.gamecontroller.DelayButton(btnLevelMode));
		StartCoroutine (DelayButtonLevelMode ());
	}

	IEnumerator DelayButtonLevelMode ()
	{
		// The mode is stored before the 0.1 s wait, so it is already set when startButtonPlay
		// reads settings.
		PlayerPrefs.SetString("ItemSelectedMode","Level");
		yield return new WaitForSeconds (0.1f);
		startButtonPlay (string.Empty);
	}

	public void ButtonFreeStyleMode ()
	{
		StartCoroutine(GameController.gamecontroller.DelayButton(btnFreeStyleMode));
		StartCoroutine (DelayButtonFreeStyleMode ());
	}

	IEnumerator DelayButtonFreeStyleMode ()
	{
		PlayerPrefs.SetString("ItemSelectedMode","FreeStyle");
		yield return new WaitForSeconds (0.1f);
		startButtonPlay (string.Empty);
	}

	public void startButtonPlay(string fileLevelOpen)
	{

		GameController.gamecontroller.MenuModePlay_Hide ();

		GameController.gamecontroller.MenuPlay_Show();

		// Settings are applied before any data is opened, and startMenuPlay runs after, once the
		// board data is loaded.
		CrosswordsAlgorithm.crosswordsAlgorithm.setSettingForPlay (fileLevelOpen);

		if(fileLevelOpen == string.Empty)
		{
			// Level and FreeStyle open fresh data unless IsSaveGame is set. If it is set, the
			// saved game is tried first, and fresh data is used if that returns false.
			if(PlayerPrefs.GetInt("IsSaveGame",0)==0)
			{
				CrosswordsAlgorithm.crosswordsAlgorithm.OpenData ();
			}
			else
			{
				if(!CrosswordsAlgorithm.crosswordsAlgorithm.OpenSaveGame())
				{
					CrosswordsAlgorithm.crosswordsAlgorithm.OpenData ();
				}
			}
		}
		else
		{
			// A daily puzzle always tries its saved game first, and falls back to the named level
			// file.
			if(!CrosswordsAlgorithm.crosswordsAlgorithm.OpenSaveGame())
			{
				CrosswordsAlgorithm.crosswordsAlgorithm.OpenData (fileLevelOpen);
			}

		}

		MenuPlay.menuPlay.startMenuPlay ();
	}

	public void ButtonHome ()
	{
		StartCoroutine(GameController.gamecontroller.DelayButton(btnHome));
		StartCoroutine (DelayButtonHome ());
	}

	IEnumerator DelayButtonHome ()
	{
		yield return new WaitForSeconds (0.1f);
		//go to home
		GameController.gamecontroller.MenuModePlay_Hide();
		GameController.gamecontroller.MenuHome_Show();
		MenuHome.menuHome.startmenuHome();
	}

	public void ButtonMoreGame ()
	{
		StartCoroutine(GameController.gamecontroller.DelayButton(btnMoreGame));
		StartCoroutine (DelayButtonMoreGame ());
	}

	IEnumerator DelayButtonMoreGame ()
	{
		yield return new WaitForSeconds (0.1f);
		//open more app
		Application.OpenURL(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidMoreAppUrl,GameController.gamecontroller.iOSMoreAppUrl));
	}

	public bool checkCompeleAllInListDaily()
	{
		if(completeAllDailyMission)
		{
		
			return true;
		}
		else return false;
	}
}

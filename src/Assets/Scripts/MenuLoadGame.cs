/*
 * Drives the save/load panel, with its save index kept in SaveLoadFileList.xml under the path from
 * GameController.getPath(). startMenuLoadGame and startMenuSaveGame set up the panel for each use,
 * and both rebuild the visible list through LoadFile. A save goes through DelayButtonSave and then
 * SaveFile, which appends an entry to the index. DeleteFile removes an entry and its five .bytes
 * files, then rebuilds the list. The PlayerPrefs flag StageXMLListFileSave records that the index
 * file has been created.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using System;

public class MenuLoadGame : MonoBehaviour
{
	public static MenuLoadGame menuLoadGame;

	public GameObject btnClose;
	public GameObject ListDataFile;
	public GameObject btnSave;
	public GameObject InputFileName;
	public GameObject iconSave;

	public Text txtInputFileName;
	public Text txtErrorFileName;
	public Text txtNoSavedGame;


	public GameObject ListDataContent;
	public GameObject prefabItemFileSave;

	private GameObject ItemFileSave;

	public GameObject NoSavedGame;

	void Awake()
	{
		menuLoadGame = this;
	}

	/// <summary>
	/// Load mode hides the save button, the name input and the busy icon, so the panel only lists
	/// existing saves.
	/// </summary>
	public void startMenuLoadGame()
	{
		iconSave.SetActive (false);
		btnSave.SetActive (false);
		InputFileName.SetActive (false);
		LoadFile ();


		txtErrorFileName.text = string.Empty;

		LanguageController.languageController.txtSaveGame_MenuSave.text =LanguageController.languageController.tempLoadGame_MenuSave.ToUpper();
	}

	public void startMenuSaveGame()
	{
		iconSave.SetActive (false);
		btnSave.SetActive (true);
		InputFileName.SetActive (true);
		LoadFile ();

		txtErrorFileName.text = string.Empty;
		LanguageController.languageController.txtSaveGame_MenuSave.text =LanguageController.languageController.tempSaveGame_MenuSave.ToUpper();
	}

	public void ButtonClose ()
	{
		// Starts the shared button effect on btnClose. The panel is hidden 0.1 s later, so that
		// effect can begin before the menu goes away.
		StartCoroutine(GameController.gamecontroller.DelayButton(btnClose));
		StartCoroutine (DelayButtonClose ());
	}

	IEnumerator DelayButtonClose ()
	{
		yield return new WaitForSeconds (0.1f);
		GameController.gamecontroller.MenuLoadSave_Hide();
	}

	/// <summary>
	/// Width is fixed at 760, and the height comes from the caller, such as 3 saves × 200 = 600. A
	/// height of zero or less is read as "no saves", which shows the NoSavedGame placeholder.
	/// </summary>
	public void ResizeListData(float heightOfList)
	{
		RectTransform rt = ListDataFile.GetComponent<RectTransform>();
		rt.sizeDelta = new Vector2(760,heightOfList);

		if(heightOfList <= 0) //empty
		{
			NoSavedGame.SetActive(true);

		}
		else
		{
			NoSavedGame.SetActive(false);

		}
	}

	public void ButtonSave ()
	{
		StartCoroutine(GameController.gamecontroller.DelayButton(btnSave));
		StartCoroutine (DelayButtonSave ());
	}

	IEnumerator DelayButtonSave ()
	{
		bool flagOfFileName = true;

		string stringToCheck = txtInputFileName.text;

		// The name must be 1 to 19 characters long. An empty name or one of 20 or more characters
		// goes straight to the error message.
		if(stringToCheck.Length > 0 && stringToCheck.Length < 20)
		{



			string[] listOfName = {"level_","saveFreeStyle_","saveLevel_","SaveLoadFileList"};

			foreach(string item in listOfName)
			{
				// A name is rejected when any reserved name contains it as a substring. For
				// example "level" fails because "level_" contains it, and "SaveLoad" fails because
				// of "SaveLoadFileList".
				if(item.Contains(stringToCheck))
				{
					flagOfFileName = false;
					break;
				}
			}


		}
		else
		{
			flagOfFileName = false;
		}


		if(flagOfFileName)
		{
			// The input is hidden and the button disabled while the save runs. The 0.1 s waits let
			// the busy icon show before and after the synchronous save and reload.
			InputFileName.SetActive (false);
			btnSave.GetComponent<Button> ().interactable = false;
			iconSave.SetActive (true);
			yield return new WaitForSeconds (0.1f);
			SaveFile (txtInputFileName.text,PlayerPrefs.GetString ("ItemSelectedMode"));
			LoadFile ();
			yield return new WaitForSeconds (0.1f);
			iconSave.SetActive (false);
			yield return new WaitForSeconds (0.1f);
			btnSave.GetComponent<Button> ().interactable = true;
			btnSave.SetActive (false);




		}
		else
		{
			txtErrorFileName.text = LanguageController.languageController.temptxterrorFileName_MenuSave;
			// The error text clears itself after 2 seconds.
			StartCoroutine(DelayOftxtErrorFileName());
		}
	}
	IEnumerator DelayOftxtErrorFileName ()
	{
		yield return new WaitForSeconds (2f);
		txtErrorFileName.text = string.Empty;
	}
	public void LoadFile()
	{
		// Existing rows are destroyed first. Unity's Destroy takes effect at the end of the frame,
		// so the old rows remain briefly alongside the new ones.
		ClearListFile ();

		//check file XML of list
		if(PlayerPrefs.GetInt("StageXMLListFileSave",0) == 1)
		{
			string sPath = GameController.gamecontroller.getPath()+"/SaveLoadFileList.xml";
			using XmlReader reader = XmlReader.Create(sPath);
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(reader);
			XmlNodeList List1 = xmlDoc.GetElementsByTagName("Files");

			float heightOfList = 0;

			foreach (XmlNode node1 in List1)
			{

				XmlNodeList List2 = node1.ChildNodes;

				for (int j=0; j<List2.Count; j++)
				{
					XmlNode node2 = List2.Item(j);
					ItemFileSave = Instantiate(prefabItemFileSave, new Vector2 (0, 0), Quaternion.identity) as GameObject;
					ItemFileSave.transform.parent = ListDataContent.transform;
					ItemFileSave.transform.localScale = new Vector3(1,1,1);
					// Rows are spaced 200 units apart, starting at y = -80. Row 0 sits at -80, row
					// 1 at -280, and row 2 at -480.
					ItemFileSave.transform.localPosition = new Vector3(-2,(-80)+(j*(-200)),0);
					// The new row is filled through the static ItemSaveFile.itemSaveFile
					// reference, not through ItemFileSave directly.
					ItemSaveFile.itemSaveFile.txtFileName.text = node2.Attributes["name"].Value;
					ItemSaveFile.itemSaveFile.txtMode.text = node2.InnerText;

				

				}
				// The height is set from the entry count of the last Files element. Two saves give
				// a height of 400.
				heightOfList = List2.Count*200;

			}
			ResizeListData(heightOfList);
			reader.Close();

		}
		else
		{
			

			// The first run only writes an empty Files root and sets the flag. This call neither
			// lists nor resizes anything.
			var xmlStringSaveFile="<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Files>\n</Files>";


			File.WriteAllText(GameController.gamecontroller.getPath()+"/SaveLoadFileList.xml",xmlStringSaveFile);
			PlayerPrefs.SetInt("StageXMLListFileSave",1);


		}
	}

	public void SaveFile(string txtFileName, string txtMode)
	{


		//put data into load game file 5 files 
		CrosswordsAlgorithm.crosswordsAlgorithm.SaveData (txtFileName);


		string sPath = GameController.gamecontroller.getPath()+"/SaveLoadFileList.xml";
		XmlDocument xmlDoc = new XmlDocument();

		xmlDoc.Load(sPath);

		XmlElement elmRoot = xmlDoc.CreateElement("File");

		//write attributes
		XmlAttribute attnumberItem = xmlDoc.CreateAttribute("name");
		// The name attribute is taken from the input field text, not from the txtFileName
		// parameter.
		attnumberItem.Value = txtInputFileName.text;
		elmRoot.Attributes.Append(attnumberItem);

		//write Element

		XmlElement elmItem = xmlDoc.CreateElement("Mode");
		elmItem .InnerText = txtMode;
		elmRoot.AppendChild(elmItem);


		xmlDoc.DocumentElement.AppendChild(elmRoot);
		xmlDoc.Save(sPath);


	}

	public void DeleteFile ( string txtFileName)
	{
		string sPath = GameController.gamecontroller.getPath()+"/SaveLoadFileList.xml";
		XmlDocument xmlDoc = new XmlDocument();

		xmlDoc.Load(sPath);

		XmlNode node = null;
		// Only the first File whose name matches is removed. If none match, the index is left
		// unwritten, but the .bytes deletions still run.
		foreach (XmlNode fileNode in xmlDoc.SelectNodes("/Files/File"))
		{
			if(fileNode.Attributes["name"] != null && fileNode.Attributes["name"].Value == txtFileName)
			{
				node = fileNode;
				break;
			}
		}
		if(node != null)
		{
			XmlNode parent = xmlDoc.DocumentElement;
			parent.RemoveChild(node);
			xmlDoc.Save(sPath);
		}


		File.Delete(GameController.gamecontroller.getPath()+"/"+txtFileName+"_1.bytes");
		File.Delete(GameController.gamecontroller.getPath()+"/"+txtFileName+"_2.bytes");
		File.Delete( GameController.gamecontroller.getPath()+"/"+txtFileName+"_3.bytes");
		File.Delete(GameController.gamecontroller.getPath()+"/"+txtFileName+"_4.bytes");
		File.Delete( GameController.gamecontroller.getPath()+"/"+txtFileName+"_5.bytes");

		LoadFile ();

	}

	/// <summary>
	/// Rows are found by the FileItemInList tag, so any object with that tag is destroyed, wherever
	/// it sits.
	/// </summary>
	public void ClearListFile()
	{
		GameObject[] FileItemInList = GameObject.FindGameObjectsWithTag ("FileItemInList");
		foreach (GameObject item in FileItemInList) {
			Destroy (item);
		}
	}

}

using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

//Developer tool: builds the level data from the word list
public class BuildDataForDeveloper : MonoBehaviour
{
		public static BuildDataForDeveloper buildDataForDeveloper;

		public TextAsset dataWords;
		public string nameFileData;

		void Awake ()
		{
				buildDataForDeveloper = this;

				//GenerateCrossWords reads the word list from this file
				File.WriteAllText (Application.persistentDataPath + "/" + nameFileData, dataWords.text);
		}

		//writes level_1.bytes to level_N.bytes in persistentDataPath, the form that OpenData reads
		public void ButtonBuildData ()
		{
				for (int i = 1; i <= GameController.gamecontroller.totalLevel; i++) {
						CrosswordsAlgorithm.crosswordsAlgorithm.NewGameDev ();

						FileStream stream = new FileStream (Application.persistentDataPath + "/level_" + i + ".bytes", FileMode.Create);

						try {
								new BinaryFormatter ().Serialize (stream, CrosswordsAlgorithm.crosswordsAlgorithm.CrToShow);
						} finally {
								stream.Close ();
						}
				}
		}
}

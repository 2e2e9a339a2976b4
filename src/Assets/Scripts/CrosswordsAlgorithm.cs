/*
 * Builds a crossword from random "question/answer" lines in a data file, draws it as tile and
 * number objects under WrapTile, and saves or restores it through BinaryFormatter. CrToShow holds
 * the current layout: GenerateCrossWords, OpenData and OpenSaveGame fill it, and DrawGameTest or
 * DrawGameSave turn it into the four maxCountTile-square char grids and scene objects. In those
 * grids a space marks an empty cell. setSettingForPlay must run before any draw, because it
 * allocates the grids and picks the save file name. SaveData writes the layout and the four grids
 * to five numbered files, and OpenSaveGame reads them back in the same order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;

public class CrosswordsAlgorithm : MonoBehaviour
{
		/// <summary>
		/// Static handle that other scripts use to reach this component; Awake sets it, so it
		/// points to the last instance that woke.
		/// </summary>
		public static CrosswordsAlgorithm crosswordsAlgorithm;

		public GameObject WrapTile;
		public GameObject Tile;
		public Text numOrderLeft;
		public Text numOrderRight;

		/// <summary>
		/// Spacing between grid cells in local units; GenerateCrossWords also uses it to weight
		/// adjacency in its placement score.
		/// </summary>
		public float sizeTile;
		/// <summary>
		/// Side length of every char grid, and the bound that CheckSize enforces on a layout.
		/// </summary>
		public int maxCountTile;
		/// <summary>
		/// Number of random draws from the data file, not a guaranteed word count: repeated picks
		/// and filtered lines make the list shorter or add duplicates.
		/// </summary>
		public int numberOfWord;

		public string fileNameSave;
		
		public GameObject[] ArrayTile;
		public GameObject[] ArrayNumberOrder;
		/// <summary>
		/// Solution grid of uppercase letters indexed [x, y], with y = 0 at the bottom row;
		/// DrawGameTest fills it from CrToShow.
		/// </summary>
		public char[,] ArrayTileCharacter;
		/// <summary>
		/// Letters shown on tiles; DrawTextToTile copies every non-space cell onto the matching
		/// tile's text.
		/// </summary>
		public char[,] ArrayTileCharacterTempInput;
		/// <summary>
		/// Accumulates cells merged from ArrayTileCharacterTempWord by
		/// updateArrayTileCharacterHint.
		/// </summary>
		public char[,] ArrayTileCharacterHint;
		public char[,] ArrayTileCharacterTempWord;

		public Text txtQuestion; 

		/// <summary>
		/// Holds only the most recently instantiated tile; ArrayTile is the list that ClearDraw
		/// uses.
		/// </summary>
		private GameObject prefabTile;

		private void Awake ()
		{
				crosswordsAlgorithm = this;
		}

		public void NewGameDev ()
		{
				// Regenerates until the layout fits within maxCountTile, rereading the data file
				// on each pass, but draws nothing.
				do {
						GenerateCrossWords ();
				} while (!CheckSize ());
		}
		
		public void NewGame ()
		{
				// Each retry is a full regeneration; CheckSize accepts only when every letter has
				// grid coordinates that DrawGameTest can index.
				do {
						GenerateCrossWords ();
				} while (!CheckSize ());

				DrawGameTest ();

				LanguageController.languageController.resetQuestion_Play ();

				TileController.tileController.startTileController ();
		}

		/// <summary>
		/// Current layout shared by generation, drawing and saving; positions are grid coordinates
		/// after GenerateCrossWords normalises them.
		/// </summary>
		public List<CrossedWord> CrToShow = new List<CrossedWord> ();

		/// <summary>
		/// Greedy layout search: it tries one placement order per loaded word and keeps the run
		/// that crosses the most words, with its bounding-box diagonal as a secondary score. It
		/// leaves CrToShow with X starting at 0 and Y at 0 or below.
		/// </summary>
		public void GenerateCrossWords ()
		{
				CrToShow.Clear ();

				List<CrossedWord> Words = new List<CrossedWord> ();

				List<string> dataInList = new List<string> ();
				// Precondition: the file must contain at least one line, and each drawn line needs
				// a '/' separator, or the indexing below throws.
				string ReadPath = Application.persistentDataPath + "/" + BuildDataForDeveloper.buildDataForDeveloper.nameFileData;

				using (StreamReader sr = new StreamReader(ReadPath)) {
						while (sr.Peek() >= 0) {
								dataInList.Add (sr.ReadLine ());
						}
				}
				
				for (int i = 0; i < numberOfWord; i++) {
						// Lines are drawn with replacement, so the same entry can appear more than
						// once in Words.
						string[] randomData = dataInList [UnityEngine.Random.Range (0, dataInList.Count)].Split ('/');
						string question = randomData [0].Trim ();
						string answer = randomData [1].Trim ();

						// Lines whose first field is longer than 10 characters are dropped, which
						// can leave Words shorter than numberOfWord.
						if (question.Length <= 10) {
								Words.Add (new CrossedWord (question, answer));
						}
				}

				List<CrossedWord> BestFoundSoFar = new List<CrossedWord> ();

				float CurrentBestVal = float.MaxValue;
				int CurrentBestNumWords = 0;
				int MinX = 0;
				int MinY = 0;

				// Runs one attempt per loaded word; with no words the loop is skipped and CrToShow
				// ends empty.
				for (int Iteration = 0; Iteration < Words.Count; Iteration++) {
						List<CrossedWord> UnconsideredWords = new List<CrossedWord> (Words);

						// Odd attempts use a Fisher-Yates shuffle and even attempts use the
						// reverse of CrossedWord's own sort order, so the runs start from
						// different first words.
						if (Iteration % 2 == 1) {
								for (int i = UnconsideredWords.Count - 1; i > 0; i--) {
										int r = UnityEngine.Random.Range (0, i + 1);
										CrossedWord tmp = UnconsideredWords [r];
										UnconsideredWords [r] = UnconsideredWords [i];
										UnconsideredWords [i] = tmp;
								}
						} else {
								UnconsideredWords.Sort ();
								UnconsideredWords.Reverse ();
						}
						
						List<CrossedWord> Crossed = new List<CrossedWord> ();
						// The first word is seeded at the origin; the initial bounds assume it
						// spans X from 0 to Size - 1 on row 0.
						Crossed.Add (new CrossedWord (UnconsideredWords [0]));
						UnconsideredWords.RemoveAt (0);
						
						int MinXSoFar = 0;
						int MaxXSoFar = Crossed [0].Size - 1;
						int MinYSoFar = 0;
						int MaxYSoFar = 0;
						
						// Caps the attempts at the square of the remaining count; for example, 5
						// remaining words give 25 tries before the run gives up on the rest.
						int StoppingDistance = Mathf.FloorToInt (UnconsideredWords.Count * UnconsideredWords.Count);
						int TimesThrough = 0;
						int NextWordIndex = 0;
						
						while (UnconsideredWords.Count != 0 && TimesThrough < StoppingDistance) {
								TimesThrough++;

								// Only the word at NextWordIndex is tried in this pass; a failure
								// moves the cursor to the next word cyclically.
								CrossedWord CurWord = new CrossedWord (UnconsideredWords [NextWordIndex]);
								bool FoundMatch = false;
								Tile MatchingStart = new Tile (0, 0);
								CrossedWord.Direction MatchingDir = CrossedWord.Direction.Horizontal;
								float BestDistSoFar = float.MaxValue;
								
								for (int CrossedIndex = 0; CrossedIndex < Crossed.Count; CrossedIndex++) {
										CrossedWord CrossWord = Crossed [CrossedIndex];

										// The new word is always laid perpendicular to the word it
										// crosses.
										CurWord.WordDirection = CrossWord.WordDirection == CrossedWord.Direction.Horizontal ? CrossedWord.Direction.Vertical : CrossedWord.Direction.Horizontal;

										// Outer index of the result is used as a letter offset;
										// subtracting it from Match along the new word's axis puts
										// that letter on the shared cell.
										List<Tile>[] SimilarTiles = CrossWord.SimilarLetterTiles (CurWord);

										for (int CrossWordLetterIndex = 0; CrossWordLetterIndex < SimilarTiles.Length; CrossWordLetterIndex++) {
												for (int i = 0; i < SimilarTiles [CrossWordLetterIndex].Count; i++) {
														Tile Match = SimilarTiles [CrossWordLetterIndex] [i];

														if (CrossWord.WordDirection == CrossedWord.Direction.Horizontal) {
																CurWord.StartingPosition = new Tile (Match.X, Match.Y - CrossWordLetterIndex);
														} else {
																CurWord.StartingPosition = new Tile (Match.X - CrossWordLetterIndex, Match.Y);
														}
														
														int AdjacentCount = 0;
														bool IsValidWordPlacement = true;

														// CanAccept returns -1 to veto the placement;
														// positive results add to AdjacentCount, and a
														// placement needs at least one to count.
														for (int CompareToIndex = 0; CompareToIndex < Crossed.Count && IsValidWordPlacement != false; CompareToIndex++) {
																int Result = Crossed [CompareToIndex].CanAccept (CurWord);

																if (Result > 0) {
																		AdjacentCount += Result;
																}
																if (Result == -1) {
																		IsValidWordPlacement = false;
																}
														}

														if (IsValidWordPlacement && AdjacentCount > 0) {
																int xDistanceToMinPoint = 0 - AdjacentCount;
																// Lower is better: the random part is an int from 0
																// to 9, and each adjacency subtracts sizeTile. For
																// example, with sizeTile 100, AdjacentCount 2 and a
																// random 7, the score is -193, which beats any
																// single-adjacency score of -100 to -91.
																float Distance = UnityEngine.Random.Range (0, 10) + xDistanceToMinPoint * sizeTile;

																if (Distance < BestDistSoFar) {
																		FoundMatch = true;
																		BestDistSoFar = Distance;
																		MatchingStart = CurWord.StartingPosition;
																		MatchingDir = CurWord.WordDirection;
																}
														}
												}
										}
								}

								if (FoundMatch) {
										CurWord.StartingPosition = MatchingStart;
										CurWord.WordDirection = MatchingDir;
										Crossed.Add (CurWord);

										// Reshuffles the placed words after each addition, which
										// changes which crossed word is examined first on the next
										// pass.
										for (int i = Crossed.Count - 1; i > 0; i--) {
												int r = UnityEngine.Random.Range (0, i + 1);
												CrossedWord tmp = Crossed [r];
												Crossed [r] = Crossed [i];
												Crossed [i] = tmp;
										}

										MinXSoFar = Mathf.Min (MinXSoFar, CurWord.StartingPosition.X);
										MinYSoFar = Mathf.Min (MinYSoFar, CurWord.StartingPosition.Y);
										// A horizontal word extends X by Size - 1 and a vertical
										// one extends Y; this keeps the bounding box up to date
										// for scoring and normalising.
										MaxXSoFar = Mathf.Max (MaxXSoFar, CurWord.WordDirection != CrossedWord.Direction.Horizontal ? CurWord.StartingPosition.X : CurWord.StartingPosition.X + CurWord.Size - 1);
										MaxYSoFar = Mathf.Max (MaxYSoFar, CurWord.WordDirection != CrossedWord.Direction.Vertical ? CurWord.StartingPosition.Y : CurWord.StartingPosition.Y + CurWord.Size - 1);

										UnconsideredWords.RemoveAt (NextWordIndex);

										if (UnconsideredWords.Count > 0) {
												// Keeps the cursor in range after removal; it now
												// points at the word that followed the placed one.
												NextWordIndex %= UnconsideredWords.Count;
										}
								} else {
										NextWordIndex = (NextWordIndex + 1) % UnconsideredWords.Count;
								}
						}

						// Score of the run is the diagonal of its bounding box.
						float Val = Mathf.Sqrt ((MaxXSoFar - MinXSoFar) * (MaxXSoFar - MinXSoFar) + (MaxYSoFar - MinYSoFar) * (MaxYSoFar - MinYSoFar));
						int NumWordsCrossed = Crossed.Count;

						// Only strictly more words can win, and each extra word buys 4 units of
						// diagonal. For example, a best of 5 words at 12 loses to 6 words at 15,
						// because 15 - 4 = 11 < 12. The first run always wins against MaxValue and
						// 0.
						if (((Val - (NumWordsCrossed - CurrentBestNumWords) * 4) < CurrentBestVal) && (CurrentBestNumWords < NumWordsCrossed)) {
								BestFoundSoFar = Crossed;
								CurrentBestVal = Val;
								CurrentBestNumWords = NumWordsCrossed;
								MinX = MinXSoFar;
								MinY = MinYSoFar;
						}
				}
				
				// Shifts X so the leftmost cell is 0, and flips Y so it runs downward from 0. With
				// MinY = -2, Y = -2 becomes 0 and Y = 3 becomes -5; vertical words then extend
				// toward more negative Y.
				for (int i = 0; i < BestFoundSoFar.Count; i++) {
						BestFoundSoFar [i].StartingPosition.X -= MinX;
						BestFoundSoFar [i].StartingPosition.Y = -BestFoundSoFar [i].StartingPosition.Y + MinY;
				}
				
				CrToShow = BestFoundSoFar;
		}

		/// <summary>
		/// Returns true when every letter satisfies x &lt; maxCountTile and y &gt; -maxCountTile.
		/// Together with the normalisation, that keeps DrawGameTest's indices within
		/// 0..maxCountTile-1. An empty layout passes.
		/// </summary>
		public bool CheckSize ()
		{
				bool checkOKSize = true;

				foreach (CrossedWord CrItem in CrToShow) {
						for (int i = 0; i < CrItem.Size; i++) {
								if (CrItem.WordDirection == CrossedWord.Direction.Horizontal) {
										// Horizontal letters advance in X from the start.
										Vector2 tempWordCharacterPosition = new Vector2 (CrItem.StartingPosition.X + i, CrItem.StartingPosition.Y);
										if (tempWordCharacterPosition.x >= maxCountTile || tempWordCharacterPosition.y <= -maxCountTile) {
												checkOKSize = false;
										}
								} else {
										// Vertical letters advance toward negative Y, matching the
										// flipped axis.
										Vector2 tempWordCharacterPosition = new Vector2 (CrItem.StartingPosition.X, CrItem.StartingPosition.Y - i);
										if (tempWordCharacterPosition.x >= maxCountTile || tempWordCharacterPosition.y <= -maxCountTile) {
												checkOKSize = false;
										}
								}
						}
				}
				
				return checkOKSize;
		}

		public bool CheckKeyAlphabet (string keyIn)
		{
				// char.Parse throws unless keyIn is exactly one character.
				char KeyInput = char.Parse (keyIn);

				// Accepts ASCII letters in either case plus the four listed characters.
				if ((KeyInput >= 'a' && KeyInput <= 'z') || (KeyInput >= 'A' && KeyInput <= 'Z') || KeyInput == 'Ä' || KeyInput == 'Ö' || KeyInput == 'Ü' || KeyInput == 'ß') {
						return true;
				} else {
						return false;
				}
		}

		/// <summary>
		/// Destroys the objects captured by the last draw and empties the layout; the char grids
		/// are kept.
		/// </summary>
		public void ClearDraw ()
		{
				foreach (GameObject t in ArrayTile) {
						Destroy (t);
				}
				
				foreach (GameObject n in ArrayNumberOrder) {
						Destroy (n);
				}

				CrToShow.Clear ();
		}

		public void NewData ()
		{
				do {
						GenerateCrossWords ();
				} while (!CheckSize ());
				
				DrawGameTest ();
		}

		/// <summary>
		/// Picks the save name from the PlayerPrefs mode. A non-empty level only sets a name in
		/// Daily mode; an empty one only sets it in FreeStyle or Level mode; in any other case the
		/// previous name stays. The grids are reallocated either way.
		/// </summary>
		public void setSettingForPlay (string fileLevelOpen)
		{
				if (fileLevelOpen != string.Empty) {
						if (PlayerPrefs.GetString ("ItemSelectedMode") == "Daily") {
								fileNameSave = "saveDaily" + fileLevelOpen;
						}
				} else {
						if (PlayerPrefs.GetString ("ItemSelectedMode") == "FreeStyle") {
								fileNameSave = "saveFreeStyle";
						} else if (PlayerPrefs.GetString ("ItemSelectedMode") == "Level") {
								fileNameSave = "saveLevel";
						}
				}
		
				ArrayTileCharacter = new char[maxCountTile, maxCountTile];
				ArrayTileCharacterTempInput = new char[maxCountTile, maxCountTile];
				ArrayTileCharacterHint = new char[maxCountTile, maxCountTile];
				ArrayTileCharacterTempWord = new char[maxCountTile, maxCountTile];
		}

		public void OpenData ()
		{
				string strLevelPathResource = string.Empty;
				// Falls back to FreeStyle when no mode is stored.
				string ItemSelectedMode = PlayerPrefs.GetString ("ItemSelectedMode", "FreeStyle");
				
				switch (ItemSelectedMode) {
				case "FreeStyle":
						// FreeStyle stores a freshly chosen random level first, so the resource
						// name below reads that new value.
						PlayerPrefs.SetInt ("levelSaveFreeStyle", ChooseRandomLevel.chooseRandomLevel.startChooseRandomLevel ());
						strLevelPathResource = "level_" + PlayerPrefs.GetInt ("levelSaveFreeStyle", 1);
						break;
				case "Level":
						// Level and other modes wrap a stored level past totalLevel back to 1
						// before building the resource name.
						if (PlayerPrefs.GetInt ("levelSaveLevel", 1) > GameController.gamecontroller.totalLevel) {
								PlayerPrefs.SetInt ("levelSaveLevel", 1);
						}
						strLevelPathResource = "level_" + PlayerPrefs.GetInt ("levelSaveLevel", 1);
						break;
				default:
						if (PlayerPrefs.GetInt ("levelSaveLevel", 1) > GameController.gamecontroller.totalLevel) {
								PlayerPrefs.SetInt ("levelSaveLevel", 1);
						}
						strLevelPathResource = "level_" + PlayerPrefs.GetInt ("levelSaveLevel", 1);
						break;
				}
		
				try {
						// The resource must be a binary-serialised List<CrossedWord>. Only
						// IOException leads to the alert; other failures propagate to the caller.
						TextAsset bindata	 = Resources.Load (strLevelPathResource) as TextAsset;
						Stream stream = new MemoryStream (bindata.bytes);
						
						BinaryFormatter deserializer = new BinaryFormatter ();
						CrToShow = (List<CrossedWord>)deserializer.Deserialize (stream);
		
						DrawGameTest ();
				} catch (IOException) {
						GameController.gamecontroller.MenuShowAlert_Show ();   	
				}
		}
		
		/// <summary>
		/// Loads an explicit resource path, drawing it on success; on IOException it returns to the
		/// mode menu before showing the alert.
		/// </summary>
		public void OpenData (string filePath)
		{
				try {
						TextAsset bindata	 = Resources.Load (filePath) as TextAsset;
						Stream stream = new MemoryStream (bindata.bytes);
						
						BinaryFormatter deserializer = new BinaryFormatter ();
						CrToShow = (List<CrossedWord>)deserializer.Deserialize (stream);
		
						DrawGameTest ();
				} catch (IOException) {
						MenuModePlay.menuModePlay.startMenuModePlay ();
						GameController.gamecontroller.MenuShowAlert_Show ();   	
				}
		}
		
		public void SaveData ()
		{
				string pathFileSave = GameController.gamecontroller.getPath ();
				
				// Five files, one per object, named with suffixes _1 to _5 in the getPath
				// directory; FileMode.Create overwrites earlier saves.
				FileStream stream1 = new FileStream (pathFileSave + "/" + fileNameSave + "_1.bytes", FileMode.Create);
				FileStream stream2 = new FileStream (pathFileSave + "/" + fileNameSave + "_2.bytes", FileMode.Create);
				FileStream stream3 = new FileStream (pathFileSave + "/" + fileNameSave + "_3.bytes", FileMode.Create);
				FileStream stream4 = new FileStream (pathFileSave + "/" + fileNameSave + "_4.bytes", FileMode.Create);
				FileStream stream5 = new FileStream (pathFileSave + "/" + fileNameSave + "_5.bytes", FileMode.Create);
				
				BinaryFormatter serializer = new BinaryFormatter ();
				
				try {
						// This order fixes which file holds which object, and OpenSaveGame must
						// read them back in the same order.
						serializer.Serialize (stream1, CrToShow);
						serializer.Serialize (stream2, ArrayTileCharacter);
						serializer.Serialize (stream3, ArrayTileCharacterTempInput);
						serializer.Serialize (stream4, ArrayTileCharacterHint);
						serializer.Serialize (stream5, ArrayTileCharacterTempWord);
				} catch (SerializationException) {
						GameController.gamecontroller.MenuShowAlert_Hide ();
						throw;
				} finally {
						stream1.Close ();
						stream2.Close ();
						stream3.Close ();
						stream4.Close ();
						stream5.Close ();
				}
		}

		public void SaveData (string txtFileName)
		{
				string pathFileSave = GameController.gamecontroller.getPath ();

				FileStream stream1 = new FileStream (pathFileSave + "/" + txtFileName + "_1.bytes", FileMode.Create);
				FileStream stream2 = new FileStream (pathFileSave + "/" + txtFileName + "_2.bytes", FileMode.Create);
				FileStream stream3 = new FileStream (pathFileSave + "/" + txtFileName + "_3.bytes", FileMode.Create);
				FileStream stream4 = new FileStream (pathFileSave + "/" + txtFileName + "_4.bytes", FileMode.Create);
				FileStream stream5 = new FileStream (pathFileSave + "/" + txtFileName + "_5.bytes", FileMode.Create);
				
				BinaryFormatter serializer = new BinaryFormatter ();
				
				try {
						serializer.Serialize (stream1, CrToShow);
						serializer.Serialize (stream2, ArrayTileCharacter);
						serializer.Serialize (stream3, ArrayTileCharacterTempInput);
						serializer.Serialize (stream4, ArrayTileCharacterHint);
						serializer.Serialize (stream5, ArrayTileCharacterTempWord);
				} catch (SerializationException) {
						GameController.gamecontroller.MenuShowAlert_Hide ();
						throw;
				} finally {
						stream1.Close ();
						stream2.Close ();
						stream3.Close ();
						stream4.Close ();
						stream5.Close ();
				}
		}

		/// <summary>
		/// Restores a named save and draws it, then opens the play menu. Any exception, including a
		/// missing file, returns false.
		/// </summary>
		public bool OpenSaveGame (string txtFileName)
		{
				bool isOpenSaveOK;
				string pathFileOpen = GameController.gamecontroller.getPath ();

				try {
						isOpenSaveOK = true;

						BinaryFormatter deserializer = new BinaryFormatter ();
						using FileStream stream1 = File.Open (pathFileOpen + "/" + txtFileName + "_1.bytes", FileMode.Open);
						using FileStream stream2 = File.Open (pathFileOpen + "/" + txtFileName + "_2.bytes", FileMode.Open);
						using FileStream stream3 = File.Open (pathFileOpen + "/" + txtFileName + "_3.bytes", FileMode.Open);
						using FileStream stream4 = File.Open (pathFileOpen + "/" + txtFileName + "_4.bytes", FileMode.Open);
						using FileStream stream5 = File.Open (pathFileOpen + "/" + txtFileName + "_5.bytes", FileMode.Open);
						
						// Fields are replaced one by one, and only after all five files have
						// opened.
						CrToShow = (List<CrossedWord>)deserializer.Deserialize (stream1);
						ArrayTileCharacter = (char[,])deserializer.Deserialize (stream2);
						ArrayTileCharacterTempInput = (char[,])deserializer.Deserialize (stream3);
						ArrayTileCharacterHint = (char[,])deserializer.Deserialize (stream4);
						ArrayTileCharacterTempWord = (char[,])deserializer.Deserialize (stream5);
						
						stream1.Close ();
						stream2.Close ();
						stream3.Close ();
						stream4.Close ();
						stream5.Close ();

						// Uses DrawGameSave, which keeps the loaded grids instead of rebuilding
						// them from CrToShow.
						DrawGameSave ();

						MenuPlay.menuPlay.startMenuPlay ();
				} catch {
						isOpenSaveOK = false;
				}
		
				return isOpenSaveOK;
		}
		
		/// <summary>
		/// Same restore as the named overload, but it uses fileNameSave and does not open the play
		/// menu.
		/// </summary>
		public bool OpenSaveGame ()
		{
				bool isOpenSaveOK;
				string pathFileOpen = GameController.gamecontroller.getPath ();

				try {
						isOpenSaveOK = true;
		
						BinaryFormatter deserializer = new BinaryFormatter ();
						using FileStream stream1 = File.Open (pathFileOpen + "/" + fileNameSave + "_1.bytes", FileMode.Open);
						using FileStream stream2 = File.Open (pathFileOpen + "/" + fileNameSave + "_2.bytes", FileMode.Open);
						using FileStream stream3 = File.Open (pathFileOpen + "/" + fileNameSave + "_3.bytes", FileMode.Open);
						using FileStream stream4 = File.Open (pathFileOpen + "/" + fileNameSave + "_4.bytes", FileMode.Open);
						using FileStream stream5 = File.Open (pathFileOpen + "/" + fileNameSave + "_5.bytes", FileMode.Open);

						CrToShow = (List<CrossedWord>)deserializer.Deserialize (stream1);
						ArrayTileCharacter = (char[,])deserializer.Deserialize (stream2);
						ArrayTileCharacterTempInput = (char[,])deserializer.Deserialize (stream3);
						ArrayTileCharacterHint = (char[,])deserializer.Deserialize (stream4);
						ArrayTileCharacterTempWord = (char[,])deserializer.Deserialize (stream5);
		
						stream1.Close ();
						stream2.Close ();
						stream3.Close ();
						stream4.Close ();
						stream5.Close ();

						DrawGameSave ();
				} catch {
						isOpenSaveOK = false;	
				}
		
				return isOpenSaveOK;
		}

		/// <summary>
		/// Clears all four grids and rebuilds the solution grid from CrToShow. It then creates one
		/// tile per lettered cell, numbers each word's first cell and writes the clue list.
		/// </summary>
		public void DrawGameTest ()
		{
				Vector2 tempWordCharacterPosition;
				int m = 0;
				int n = 0;
				
				Text continuousWordNumTemp;
		
				int continuousWordNum = 1;

				for (int i = 0; i < maxCountTile; i++) {
						for (int j = 0; j < maxCountTile; j++) {
								// A space is the empty-cell marker that every later loop tests
								// for.
								ArrayTileCharacter [i, j] = ' ';
								ArrayTileCharacterTempInput [i, j] = ' ';
								ArrayTileCharacterHint [i, j] = ' ';
								ArrayTileCharacterTempWord [i, j] = ' ';
						}
				}
				
				foreach (CrossedWord CrItem in CrToShow) {
						for (int i = 0; i < CrItem.Size; i++) {
								if (CrItem.WordDirection == CrossedWord.Direction.Horizontal) {
										// Layout Y is 0 or below, so maxCountTile - 1 + Y counts
										// up from the bottom row. For example, with maxCountTile
										// 10, a horizontal word starting at (2, -3) with 4 letters
										// fills (2..5, 6).
										tempWordCharacterPosition = new Vector2 (CrItem.StartingPosition.X + i, maxCountTile - 1 + CrItem.StartingPosition.Y);
										m = (int)tempWordCharacterPosition.x;
										n = (int)tempWordCharacterPosition.y;
										// Crossing words write the same letter to their shared
										// cell, so a cell holds one value however many words pass
										// through it.
										ArrayTileCharacter [m, n] = char.ToUpper (CrItem.Word [i]);
								} else {
										tempWordCharacterPosition = new Vector2 (CrItem.StartingPosition.X, maxCountTile - 1 + (CrItem.StartingPosition.Y - i));
										m = (int)tempWordCharacterPosition.x;
										n = (int)tempWordCharacterPosition.y;
										ArrayTileCharacter [m, n] = char.ToUpper (CrItem.Word [i]);
								}
						}
				}

				for (int x = 0; x < maxCountTile; x++) {//m
						for (int y = 0; y < maxCountTile; y++) {//n
								if (ArrayTileCharacter [x, y] != ' ') {
										prefabTile = Instantiate (Tile, new Vector2 (0, 0), Quaternion.identity) as GameObject;
										prefabTile.transform.parent = WrapTile.transform;
										prefabTile.transform.localScale = new Vector3 (1f, 1f, 1f);
										prefabTile.transform.localPosition = new Vector3 (x * sizeTile, y * sizeTile, 0);
								}
						}
				}
		
				// Collects every active object tagged Tile in the scene, not only those created
				// here.
				ArrayTile = GameObject.FindGameObjectsWithTag ("Tile");
				
				// Right after the reset, the input grid holds only spaces, so no tile text changes
				// here.
				DrawTextToTile ();

				string tempQuestion = string.Empty;
				
				foreach (CrossedWord CrItem in CrToShow) {
						for (int i = 0; i < CrItem.Size; i++) {
								if (CrItem.WordDirection == CrossedWord.Direction.Horizontal) {
										tempWordCharacterPosition = new Vector2 ((CrItem.StartingPosition.X + i) * sizeTile, (maxCountTile - 1 + CrItem.StartingPosition.Y) * sizeTile);
										// Numbering happens only at each word's first letter;
										// numbers follow the order of CrToShow, not position, and
										// two words that share a start get separate labels.
										if (i == 0) {
												continuousWordNumTemp = Instantiate (numOrderLeft, new Vector2 (0, 0), Quaternion.identity) as Text;
												continuousWordNumTemp.transform.parent = WrapTile.transform;
												continuousWordNumTemp.transform.localScale = new Vector3 (1f, 1f, 1f);
												continuousWordNumTemp.transform.localPosition = new Vector3 (tempWordCharacterPosition.x + 5f, tempWordCharacterPosition.y + 90f, 0);
												continuousWordNumTemp.text = continuousWordNum.ToString ();
												// Adds one clue line in the form "number - clue
												// (length)", using the word's own length.
												tempQuestion += continuousWordNum + " - " + CrItem.Clue + " (" + CrItem.Word.Length + ")\n";
												continuousWordNum = continuousWordNum + 1;
										}
								} else {
										tempWordCharacterPosition = new Vector2 (CrItem.StartingPosition.X * sizeTile, (maxCountTile - 1 + (CrItem.StartingPosition.Y - i)) * sizeTile);
										if (i == 0) {
												// Vertical words use the other label prefab with a
												// larger x offset, so labels for words sharing a
												// start cell do not overlap.
												continuousWordNumTemp = Instantiate (numOrderRight, new Vector2 (0, 0), Quaternion.identity) as Text;
												continuousWordNumTemp.transform.parent = WrapTile.transform;
												continuousWordNumTemp.transform.localScale = new Vector3 (1f, 1f, 1f);
												continuousWordNumTemp.transform.localPosition = new Vector3 (tempWordCharacterPosition.x + 100f, tempWordCharacterPosition.y + 90f, 0);
												continuousWordNumTemp.text = continuousWordNum.ToString ();
												tempQuestion += continuousWordNum + " - " + CrItem.Clue + " (" + CrItem.Word.Length + ")\n";
												continuousWordNum = continuousWordNum + 1;
										}
								}
						}
				}

				MenuQuestion.menuQuestion.txtQuestionList.GetComponent<Text> ().text = tempQuestion;
		
				ArrayNumberOrder = GameObject.FindGameObjectsWithTag ("NumberOrder");
		}
		
		/// <summary>
		/// Redraws from grids that were already loaded, without resetting them, so saved input
		/// letters reappear on the tiles. The numbering and clue list are rebuilt from CrToShow
		/// exactly as in DrawGameTest, and tile colours are reset at the end.
		/// </summary>
		public void DrawGameSave ()
		{
				Vector2 tempWordCharacterPosition;

				Text continuousWordNumTemp;
		
				int continuousWordNum = 1;

				for (int x = 0; x < maxCountTile; x++) {//m
						for (int y = 0; y < maxCountTile; y++) {//n
								if (ArrayTileCharacter [x, y] != ' ') {
										prefabTile = Instantiate (Tile, new Vector2 (0, 0), Quaternion.identity) as GameObject;
										prefabTile.transform.parent = WrapTile.transform;
										prefabTile.transform.localScale = new Vector3 (1f, 1f, 1f);
										prefabTile.transform.localPosition = new Vector3 (x * sizeTile, y * sizeTile, 0);
								}
						}
				}
			
				ArrayTile = GameObject.FindGameObjectsWithTag ("Tile");
				
				DrawTextToTile ();

				string tempQuestion = string.Empty;
				
				foreach (CrossedWord CrItem in CrToShow) {
						for (int i = 0; i < CrItem.Size; i++) {
								if (CrItem.WordDirection == CrossedWord.Direction.Horizontal) {
										tempWordCharacterPosition = new Vector2 ((CrItem.StartingPosition.X + i) * sizeTile, (maxCountTile - 1 + CrItem.StartingPosition.Y) * sizeTile);
										if (i == 0) {
												continuousWordNumTemp = Instantiate (numOrderLeft, new Vector2 (0, 0), Quaternion.identity) as Text;
												continuousWordNumTemp.transform.parent = WrapTile.transform;
												continuousWordNumTemp.transform.localScale = new Vector3 (1f, 1f, 1f);
												continuousWordNumTemp.transform.localPosition = new Vector3 (tempWordCharacterPosition.x + 5f, tempWordCharacterPosition.y + 90f, 0);
												continuousWordNumTemp.text = continuousWordNum.ToString ();
												tempQuestion += continuousWordNum + " - " + CrItem.Clue + " (" + CrItem.Word.Length + ")\n";
												continuousWordNum = continuousWordNum + 1;
										}
								} else {
										tempWordCharacterPosition = new Vector2 (CrItem.StartingPosition.X * sizeTile, (maxCountTile - 1 + (CrItem.StartingPosition.Y - i)) * sizeTile);
										if (i == 0) {
												continuousWordNumTemp = Instantiate (numOrderRight, new Vector2 (0, 0), Quaternion.identity) as Text;
												continuousWordNumTemp.transform.parent = WrapTile.transform;
												continuousWordNumTemp.transform.localScale = new Vector3 (1f, 1f, 1f);
												continuousWordNumTemp.transform.localPosition = new Vector3 (tempWordCharacterPosition.x + 100f, tempWordCharacterPosition.y + 90f, 0);
												continuousWordNumTemp.text = continuousWordNum.ToString ();
												tempQuestion += continuousWordNum + " - " + CrItem.Clue + " (" + CrItem.Word.Length + ")\n";
												continuousWordNum = continuousWordNum + 1;
										}
								}
						}
				}

				MenuQuestion.menuQuestion.txtQuestionList.GetComponent<Text> ().text = tempQuestion;
		
				ArrayNumberOrder = GameObject.FindGameObjectsWithTag ("NumberOrder");
				
				TileController.tileController.resetColorTile ();
		}
		
		/// <summary>
		/// Matches each non-space input cell to a tile by dividing the tile's local position by
		/// sizeTile. This reverses the x * sizeTile placement used when drawing, and scans every
		/// tile for every cell.
		/// </summary>
		public void DrawTextToTile ()
		{
				for (int x = 0; x < maxCountTile; x++) {
						for (int y = 0; y < maxCountTile; y++) {
								if (ArrayTileCharacterTempInput [x, y] != ' ') {
										foreach (GameObject t in ArrayTile) {
												if (t.transform.localPosition.x / sizeTile == x) {
														if (t.transform.localPosition.y / sizeTile == y) {
																t.GetComponent<Button> ().GetComponentInChildren<Text> ().text = ArrayTileCharacterTempInput [x, y].ToString ();
														}
												}
										}
								}
						}
				}
		}

		/// <summary>
		/// Merges the non-space cells of the temporary word grid into the hint grid; existing hints
		/// are never cleared here.
		/// </summary>
		public void updateArrayTileCharacterHint ()
		{
				for (int x = 0; x < maxCountTile; x++) {
						for (int y = 0; y < maxCountTile; y++) {
								if (ArrayTileCharacterTempWord [x, y] != ' ') {
										ArrayTileCharacterHint [x, y] = ArrayTileCharacterTempWord [x, y];
								}
						}
				}		
		}
	
		/// <summary>
		/// Blanks the temporary word grid to the empty-cell marker; the other grids are untouched.
		/// </summary>
		public void resetArrayTileCharacterTempWord ()
		{
				for (int x = 0; x < maxCountTile; x++) {
						for (int y = 0; y < maxCountTile; y++) {
								ArrayTileCharacterTempWord [x, y] = ' ';
						}
				}
		}
}

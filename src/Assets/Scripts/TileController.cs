/*
 * Drives tile selection and letter entry on a crossword grid held by CrosswordsAlgorithm. A tile
 * click goes to chooseTileInput, which collects that word's tiles into listTileInput in reading
 * order, marks already-hinted ones as (-1,-1), shows the clue and sets the cursor index
 * posCurrentTitle. processTile and deleteTextTileActive then write or clear letters at that cursor
 * and move it over unhinted tiles. Typed letters land in ArrayTileCharacterTempInput; a full match
 * of the selected word saves progress and starts checkWin, which compares the whole grid with the
 * solution.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

using UnityEngine.UI;

public class TileController : MonoBehaviour {
	/// <summary>
	/// Tiles of the selected word, sorted so index equals letter offset from the word's first
	/// letter; a hinted tile stays in its slot with coordinates (-1,-1) so offsets don't shift.
	/// </summary>
	public List<ListTileInput> listTileInput = new List<ListTileInput>();
	/// <summary>
	/// Assigned the same list object as listTileInput in chooseTileInput, and the sorts there only
	/// copy references, so its entries are the same ListTileInput objects and show the same (-1,-1)
	/// marks.
	/// </summary>
	public List<ListTileInput> listTileInputGeneral = new List<ListTileInput>();
	public List<ListTileInput> listTileInputTemp = new List<ListTileInput>();
	/// <summary>
	/// Singleton reference set in Awake, used by other scripts to reach this controller.
	/// </summary>
	public static TileController tileController;
	public Sprite TileClassic;
	public Sprite TileChoose;
	public Sprite TileActive;
	public Sprite TileDone;
	public int posXCurrent;
	public int posYCurrent;
	public int crwWordLength;

	int posXFirst;
	int posYFirst;
	int directionCurrent;
	int flagChooseTile;
	/// <summary>
	/// Cursor: index into listTileInput of the tile that receives the next typed letter.
	/// </summary>
	public int posCurrentTitle;
	/// <summary>
	/// When false, processTile ignores all input.
	/// </summary>
	public bool stageOfKeyboard;
	public bool flagClickOnTile;

	void Awake()
	{
		tileController=this;
	}
	/// <summary>
	/// Must run before the first click; -1 means no tile is current or first yet.
	/// </summary>
	public void startTileController(){
		stageOfKeyboard=false;
		flagClickOnTile=false;
		posXCurrent=-1;
		posYCurrent=-1;
		posXFirst=-1;
		posYFirst=-1;
	}
	/// <summary>
	/// Direction 0 looks only at horizontal words and 1 only at vertical ones. Grid row is
	/// maxCountTile - 1 + StartingPosition.Y, and vertical words go down in y as i grows: with
	/// maxCountTile 10 and a vertical start of (2,-3), letters sit at (2,6), (2,5), and so on. If
	/// no letter matches, the clue text and crwWordLength keep their old values.
	/// </summary>
	public void showQuestion(int LetterPosX,int LetterPosY, int Direction){
		foreach (CrossedWord item in CrosswordsAlgorithm.crosswordsAlgorithm.CrToShow) {
			for (int i = 0; i < item.Size; i++) {
				if(Direction==0){
					if(item.WordDirection==CrossedWord.Direction.Horizontal){
						var position = new Vector2 (item.StartingPosition.X + i, CrosswordsAlgorithm.crosswordsAlgorithm.maxCountTile - 1 + item.StartingPosition.Y)	;						
						if (position.x == LetterPosX && position.y == LetterPosY) {
							CrosswordsAlgorithm.crosswordsAlgorithm.txtQuestion.text = item.Clue+" ("+item.Word.Length+")";
							crwWordLength=item.Word.Length;
						}
					}
				}
				else if(Direction==1){
					if(item.WordDirection==CrossedWord.Direction.Vertical){
						var position = new Vector2 ( item.StartingPosition.X, CrosswordsAlgorithm.crosswordsAlgorithm.maxCountTile- 1  +item.StartingPosition.Y -i);
						if (position.x == LetterPosX && position.y == LetterPosY) {
							CrosswordsAlgorithm.crosswordsAlgorithm.txtQuestion.text = item.Clue+" ("+item.Word.Length+")";
							crwWordLength=item.Word.Length;
						}
					}
				}
			}
		}	
	}
	/// <summary>
	/// Collects the word through the clicked tile. A first click tries the horizontal word and a
	/// second click on the same tile tries the vertical one; each falls back to the other direction
	/// when its run is too short.
	/// </summary>
	public void chooseTileInput(int LetterPosX,int LetterPosY,bool twoClickInTile){
		int count=0;
		flagClickOnTile=true;
		listTileInput.Clear();
		listTileInputGeneral.Clear();
		listTileInputTemp.Clear();
		if (!twoClickInTile) {
			for (int b = LetterPosX; b < CrosswordsAlgorithm.crosswordsAlgorithm.maxCountTile; b++) {							
				if (CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter [b, LetterPosY] != ' ') {
					listTileInput.Add(new ListTileInput (b, LetterPosY));
					count++;
				} else {
					break;
				} 
			}
			
			// This pass starts at the clicked tile again, counting it a second time without adding
			// it, so count is run length + 1; count <= 2 then means the tile has no horizontal
			// neighbour.
			for (int b = LetterPosX; b >= 0; b--) {							
				if (CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter [b, LetterPosY] != ' ') {
					if(b<LetterPosX)
						listTileInput.Add(new ListTileInput (b, LetterPosY));
					count++;
					// The leftmost letter is recorded as the word start: stop when the left
					// neighbour is blank, or take column 0 when the run reaches the edge.
					if( b-1>=0 &&CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter [b-1, LetterPosY] == ' '){
						posXFirst=b;
						posYFirst=LetterPosY;
						directionCurrent=0;
						break;
					}else{
						if(b==0){
							posXFirst=b;
							posYFirst=LetterPosY;
							directionCurrent=0;
						}
					}
				} else {
					break;
				} 
			}
			
			if(count<=2){
				listTileInput.Clear();
				// Vertical words start at their highest y, so walking y upward finds the first
				// letter, stored in posYFirst.
				for (int b = LetterPosY; b < CrosswordsAlgorithm.crosswordsAlgorithm.maxCountTile; b++) {							
					if (CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter [LetterPosX, b] != ' ') {
						listTileInput.Add(new ListTileInput (LetterPosX, b));
						if( b+1<CrosswordsAlgorithm.crosswordsAlgorithm.maxCountTile &&CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter [LetterPosX, b+1] == ' '){
							posXFirst=LetterPosX;
							posYFirst=b;
							directionCurrent=1;
							break;
						}else{
							if(b==CrosswordsAlgorithm.crosswordsAlgorithm.maxCountTile-1){
								posXFirst=LetterPosX;
								posYFirst=b;
								directionCurrent=1;
							}
						}
					} else {
						break;
					} 
				}
				
				for (int b = LetterPosY-1; b >= 0; b--) {							
					if (CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter [LetterPosX, b] != ' ') {
						listTileInput.Add(new ListTileInput (LetterPosX, b));
						if( b-1>=0 &&CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter [LetterPosX, b-1] == ' '){
							break;
						}
					} else {
						break;
					} 
				}

			}

		}
		else{
			// Here count is the true run length, so a vertical run of one or two tiles falls
			// through to the horizontal word.
			for (int b = LetterPosY; b < CrosswordsAlgorithm.crosswordsAlgorithm.maxCountTile; b++) {							
				if (CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter [LetterPosX, b] != ' ') {
					listTileInput.Add(new ListTileInput (LetterPosX, b));
					count++;
					if(b+1 <CrosswordsAlgorithm.crosswordsAlgorithm.maxCountTile && CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter[LetterPosX, b+1]==' '){
						posXFirst=LetterPosX;
						posYFirst=b;
						directionCurrent=1;
						break;
					}else{
						if(b==CrosswordsAlgorithm.crosswordsAlgorithm.maxCountTile-1){
							posXFirst=LetterPosX;
							posYFirst=b;
							directionCurrent=1;
						}
					}
				} else {
					break;
				} 
			}
			for (int b = LetterPosY-1; b >= 0; b--) {							
				if (CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter [LetterPosX, b] != ' ') {
					listTileInput.Add(new ListTileInput (LetterPosX, b));
					count++;
					if( b-1>=0 &&CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter [LetterPosX, b-1] == ' '){
						break;
					}
				} else {
					break;
				} 
			}
			if(count<=2){
				listTileInput.Clear();
				
				for (int b = LetterPosX; b < CrosswordsAlgorithm.crosswordsAlgorithm.maxCountTile; b++) {							
					if (CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter [b, LetterPosY] != ' ') {
						listTileInput.Add(new ListTileInput (b, LetterPosY));
						count++;
					} else {
						break;
					} 
				}
				
				for (int b = LetterPosX; b >= 0; b--) {							
					if (CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter [b, LetterPosY] != ' ') {
						if(b<LetterPosX)
							listTileInput.Add(new ListTileInput (b, LetterPosY));
						count++;
						if( b-1>=0 &&CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter [b-1, LetterPosY] == ' '){
							posXFirst=b;
							posYFirst=LetterPosY;
							directionCurrent=0;
							break;
						}else{
							if(b==0){
								posXFirst=b;
								posYFirst=LetterPosY;
								directionCurrent=0;
							}
						}
					} else {
						break;
					} 
				}
			}


		}

		listTileInputGeneral=listTileInput;
		// Copies the selected word's solution letters into TempWord; it is not cleared here, so
		// cells from earlier selections stay and checkWord checks them too.
		foreach (ListTileInput item in listTileInput) {
			int tempx = item.posX;
			int tempy = item.posY;
			CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacterTempWord[tempx,tempy]=CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter[tempx,tempy];
		}
		
		// Cursor offset from the word start: horizontal words read left to right, vertical ones
		// from high y down.
		if (directionCurrent == 0) {
			posCurrentTitle = LetterPosX - posXFirst;
			showQuestion(LetterPosX, LetterPosY, 0);
		}
		if (directionCurrent == 1) {
			posCurrentTitle =posYFirst-LetterPosY;
			showQuestion(LetterPosX, LetterPosY, 1);
		}
		// LINQ ordering is stable, so the second sort keeps x order within a row: the result is y
		// descending, then x ascending, which is reading order for either direction.
		listTileInput = listTileInput.OrderBy(x => x.posX).ToList();
		listTileInput = listTileInput.OrderByDescending(y => y.posY).ToList();
		for (int i = 0; i < listTileInput.Count(); i++) {
			// Hinted tiles become (-1,-1) rather than being removed, keeping indices aligned with
			// posCurrentTitle.
			if(CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacterHint[listTileInput[i].posX,listTileInput[i].posY].ToString()!=" "){
				listTileInput[i].posX=-1;
				listTileInput[i].posY=-1;
			}
		}
		foreach (ListTileInput item in listTileInputGeneral) {
			listTileInputTemp.Add(item);
		}
		listTileInputTemp=listTileInputTemp.OrderBy(x => x.posX).ToList();
		listTileInputTemp= listTileInputTemp.OrderByDescending(y => y.posY).ToList();
		for (int i = 0; i < listTileInputTemp.Count(); i++) {
			changeColorTileChoose(listTileInputTemp[i].posX,listTileInputTemp[i].posY);
		}
		


		// If the clicked tile is hinted, the cursor moves to the first unhinted tile of the word
		// counted from its start.
		if(listTileInput[posCurrentTitle].posX==-1 && listTileInput[posCurrentTitle].posY==-1){
			for (int i = 0; i < listTileInputTemp.Count(); i++) {
				if((listTileInput[i].posX==-1 && listTileInput[i].posY==-1)){
					posCurrentTitle+=1;
				}
				else{
					posCurrentTitle=i;
					break;
				}
			}
			
		}

		

		// An already solved word leaves the keyboard off; otherwise the keyboard is turned on and
		// the cursor tile is highlighted.
		if (!checkWord ()) {
			stageOfKeyboard = true; //bật bàn phím
			processTile(" ");
		} else
			stageOfKeyboard = false;
	}
	public void resetColorTile(){
		foreach (var item in CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTile) {
			item.GetComponent<Button>().image.sprite=TileClassic;
		}
		setColorTileHint();
	}
	/// <summary>
	/// For each revealed cell, scans every tile for the one whose local position divided by
	/// sizeTile equals (i,j) exactly, and paints it TileDone.
	/// </summary>
	public void setColorTileHint(){
		for (int i = 0; i < CrosswordsAlgorithm.crosswordsAlgorithm.maxCountTile; i++) {
			for (int j = 0; j < CrosswordsAlgorithm.crosswordsAlgorithm.maxCountTile; j++) {
				if (CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacterHint[i, j] != ' ') {
					foreach (var item in CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTile) {
						if (item.transform.localPosition.x / CrosswordsAlgorithm.crosswordsAlgorithm.sizeTile ==i) {
							if(item.transform.localPosition.y/ CrosswordsAlgorithm.crosswordsAlgorithm.sizeTile == j){
								item.GetComponent<Button>().image.sprite = TileDone;
							}
						}
					}
				}					
			}
		}	
		
	}
	/// <summary>
	/// Returns true only when every non-blank TempWord cell equals the player's input in the same
	/// cell; with nothing selected it returns true.
	/// </summary>
	public bool checkWord(){
		bool flagEqual;
		flagEqual=true;
		for (int i = 0; i < CrosswordsAlgorithm.crosswordsAlgorithm.maxCountTile; i++) {
			for (int j = 0; j < CrosswordsAlgorithm.crosswordsAlgorithm.maxCountTile; j++) {
				if ((CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacterTempWord[i, j].ToString() != " ")) {
					if (CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacterTempWord[i, j].ToString() != CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacterTempInput[i, j].ToString()) {
						flagEqual=false;
					}
				}					
			}
		}	

		return flagEqual;
	}
	/// <summary>
	/// After a 0.3 second delay, compares every cell of input with the solution, blanks included,
	/// and shows the win menu only if all match.
	/// </summary>
	public IEnumerator checkWin(){
		yield return new WaitForSeconds(0.3f);
		bool flagWin = true;
		for (int i = 0; i < CrosswordsAlgorithm.crosswordsAlgorithm.maxCountTile; i++) {
			for (int j = 0; j < CrosswordsAlgorithm.crosswordsAlgorithm.maxCountTile; j++) {
				if (CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacterTempInput [i, j].ToString () != CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter [i, j].ToString ()) {
					flagWin = false;
				}
			}
		}
		
		if (flagWin) {
			flagClickOnTile=false;			
			GameController.gamecontroller.MenuWin_Show();
			MenuWin.menuWin.startMenuWin();
		}
	}

	/// <summary>
	/// A single space only highlights the cursor tile. Any other string is written to the cursor
	/// tile, then the cursor moves to the next unhinted slot; if it rests on a hinted slot it falls
	/// back to the previous unhinted one, or -1 if none.
	/// </summary>
	public void processTile(string s)
	{
		if (!stageOfKeyboard) return;
		if (s == " ") {
			try{
				
				changeColorTileActive(listTileInput[posCurrentTitle].posX, listTileInput[posCurrentTitle].posY);
			}
			catch(Exception){
			}
		} else {
			try{
				changeTextTileActive(listTileInput[posCurrentTitle].posX, listTileInput[posCurrentTitle].posY, s);
			}
			catch(Exception){

			}
			finally{
				
			}
			if (posCurrentTitle < listTileInput.Count()) {
				// Searches forward for the next unhinted slot; if none is found the cursor stays
				// on the tile just written.
				for (int i = posCurrentTitle + 1; i < listTileInput.Count(); i++) {
					if (((listTileInput[i].posX == -1 && listTileInput[i].posY == -1))) {
						
					} else {
						posCurrentTitle=i;
						break;
					}
				}
				if(listTileInput[posCurrentTitle].posX==-1 && listTileInput[posCurrentTitle].posY==-1){
					if(listTileInputTemp.Count()>0){
						for (int i = posCurrentTitle; i >= 0; i--) {
							if(listTileInput[i].posX==-1 && listTileInput[i].posY==-1)
							posCurrentTitle-=1;
							else break;
						}
						if(listTileInput[posCurrentTitle].posX==-1 && listTileInput[posCurrentTitle].posY==-1){
							posCurrentTitle=-1;
						}
					}
					else{
						stageOfKeyboard=false; //tắt bàn phím
					}
				}
			}
			if(listTileInputTemp.Count()>0){
				changeColorTileActive(listTileInput[posCurrentTitle].posX, listTileInput[posCurrentTitle].posY);
			}
			// A solved word turns off the keyboard, records the reveal, adds score in Level mode,
			// saves and checks for a win.
			if (checkWord()) {
				SoundController.soundcontroller.playSoundTrue();
				stageOfKeyboard = false;
				CrosswordsAlgorithm.crosswordsAlgorithm.updateArrayTileCharacterHint();
				if(PlayerPrefs.GetString("ItemSelectedMode")=="Level") updateScore();
				CrosswordsAlgorithm.crosswordsAlgorithm.SaveData();
				PlayerPrefs.SetInt("IsSaveGame",1);
				setColorTileHint();
				StartCoroutine( checkWin());
			}
		}
		


	}
	public void changeColorTileChoose(int posx, int posy){
		foreach (var item in CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTile) {
			if (item.transform.localPosition.x / CrosswordsAlgorithm.crosswordsAlgorithm.sizeTile == posx) {
				if(item.transform.localPosition.y/ CrosswordsAlgorithm.crosswordsAlgorithm.sizeTile == posy){
					item.GetComponent<Button>().image.sprite=TileChoose;
				}
			}
		}
	}
	/// <summary>
	/// posXCurrent and posYCurrent change only when a tile matches, so (-1,-1) leaves them as they
	/// were.
	/// </summary>
	public void changeColorTileActive(int posx, int posy){
		foreach (var item in CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTile) {
			if (item.transform.localPosition.x / CrosswordsAlgorithm.crosswordsAlgorithm.sizeTile == posx) {
				if(item.transform.localPosition.y/ CrosswordsAlgorithm.crosswordsAlgorithm.sizeTile == posy){
					item.GetComponent<Button>().image.sprite=TileActive;
					posXCurrent=posx;
					posYCurrent=posy;
				}
			}
		}
	}
	/// <summary>
	/// Stores the letter at the cursor entry of listTileInput, not at posx/posy; callers pass the
	/// cursor's coordinates so both match. char.Parse needs a one-character string and throws
	/// otherwise.
	/// </summary>
	public void changeTextTileActive(int posx, int posy,string keyInput){
		foreach (var item in CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTile) {
			if (item.transform.localPosition.x / CrosswordsAlgorithm.crosswordsAlgorithm.sizeTile == posx) {
				if(item.transform.localPosition.y/ CrosswordsAlgorithm.crosswordsAlgorithm.sizeTile == posy){
					item.GetComponent<Button>().GetComponentInChildren<Text>().text=keyInput;
					item.GetComponent<Button>().image.sprite=TileChoose;
					CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacterTempInput[listTileInput[posCurrentTitle].posX, listTileInput[posCurrentTitle].posY]=char.Parse(keyInput);
				}
			}
		}
	}
	/// <summary>
	/// Clears the letter under the cursor first, then moves the cursor back: at index 3 it clears
	/// slot 3 and moves to 2; at index 0 it stays.
	/// </summary>
	public void deleteTextTileActive(){
		try{
			foreach (var item in CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTile) {
				if (item.transform.localPosition.x / CrosswordsAlgorithm.crosswordsAlgorithm.sizeTile == listTileInput[posCurrentTitle].posX) {
					if(item.transform.localPosition.y/ CrosswordsAlgorithm.crosswordsAlgorithm.sizeTile == listTileInput[posCurrentTitle].posY){
						item.GetComponent<Button>().GetComponentInChildren<Text>().text=string.Empty;
						item.GetComponent<Button>().image.sprite=TileChoose;
						CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacterTempInput[listTileInput[posCurrentTitle].posX, listTileInput[posCurrentTitle].posY]=' ';
					}
				}
			}
		}
		catch(Exception){}
		finally{}
		if (posCurrentTitle < listTileInput.Count()) {
			for (int i = posCurrentTitle; i >0; i--) {
				if((listTileInput[i].posX!=-1 && listTileInput[i].posY!=-1)){
					posCurrentTitle=i-1;
					break;
				}
			}
			// If the new slot is hinted, the cursor walks back to an unhinted one, and if it
			// reaches the start it takes the first unhinted slot from the front.
			if(listTileInput[posCurrentTitle].posX==-1 && listTileInput[posCurrentTitle].posY==-1){
				if(listTileInputTemp.Count()>0){
					for (int i = posCurrentTitle; i >= 0; i--) {
						if(listTileInput[i].posX==-1 && listTileInput[i].posY==-1){
							posCurrentTitle-=1;
							if(i==0){
								for (int j = 0; j < listTileInput.Count(); j++) {
									if((listTileInput[j].posX!=-1 && listTileInput[j].posY!=-1)){
										posCurrentTitle =j;
										break;
									}
								}
							}
						}
						else break;
					}
				}
				else{
					stageOfKeyboard=false; //tắt bàn phím
				}
			}

		}
	

		changeColorTileActive(listTileInput[posCurrentTitle].posX,listTileInput[posCurrentTitle].posY);
	}

	/// <summary>
	/// Reveals one cell by writing the solution letter into both the hint and input grids. The
	/// matching entry is marked (-1,-1), and listTileInputTemp is rebuilt with only unhinted tiles;
	/// when none remain the hint button is disabled.
	/// </summary>
	public void Hint1Tile(int posx, int posy){
		CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacterHint [posx, posy] = CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter [posx, posy];
		CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacterTempInput [posx, posy] = CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter [posx, posy];

		for (int i = 0; i < listTileInput.Count(); i++) {
			if(((listTileInput[i].posX == posx && listTileInput[i].posY == posy))){
				listTileInput[i].posX=-1;
				listTileInput[i].posY=-1;
			}
		}
		
		listTileInputTemp.Clear();
		foreach (var item in listTileInput) {
			if((item.posX!=-1 && item.posY!=-1)){
				listTileInputTemp.Add(item);
			}
		}
		
		listTileInputTemp=listTileInputTemp.OrderBy(x => x.posX).ToList();
		listTileInputTemp= listTileInputTemp.OrderByDescending(y => y.posY).ToList();
		if(listTileInputTemp.Count()<=0){
			MenuPlay.menuPlay.btnHint.GetComponent<Button>().interactable=false;
		}
		foreach (var item in CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTile) {
			if (item.transform.localPosition.x / CrosswordsAlgorithm.crosswordsAlgorithm.sizeTile == posx) {
				if(item.transform.localPosition.y/ CrosswordsAlgorithm.crosswordsAlgorithm.sizeTile == posy){
					item.GetComponent<Button>().GetComponentInChildren<Text>().text=CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacterHint[posx,posy].ToString();
				}
			}
		}

		resetColorTile();
		for (int i = 0; i < listTileInputTemp.Count(); i++) {
			changeColorTileChoose(listTileInputTemp[i].posX,listTileInputTemp[i].posY);
		}
		try{
			// Two spaces take the letter-entry branch, so the cursor advance and word check run;
			// char.Parse throws on that string inside changeTextTileActive and processTile catches
			// it.
			processTile("  ");
		}
		catch(Exception){}
	}
	/// <summary>
	/// Copies the solution into the input and hint grids for every cell, redraws the letters and
	/// starts the win check.
	/// </summary>
	public void HintAllTile(){
		resetColorTile();
		for (int i = 0; i < CrosswordsAlgorithm.crosswordsAlgorithm.maxCountTile; i++) {
			for (int j = 0; j < CrosswordsAlgorithm.crosswordsAlgorithm.maxCountTile; j++) {
				CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacterTempInput [i, j] = CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter [i, j];
				CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacterHint [i, j] = CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter [i, j];
			}
		}
		CrosswordsAlgorithm.crosswordsAlgorithm.DrawTextToTile();
		StartCoroutine( checkWin());
	}

	/// <summary>
	/// Adds scorePerTile times the word length to the saved total; with 10 per tile, a 5-letter
	/// word and 1200 stored, the total becomes 1250, shown as "1,250" (negatives in parentheses).
	/// crwWordLength is then zeroed, so a repeat call before the next clue adds nothing.
	/// </summary>
	public void updateScore()
	{
		PlayerPrefs.SetFloat("totalScore",PlayerPrefs.GetFloat("totalScore",0)+GameController.gamecontroller.scorePerTile*crwWordLength);
		MenuPlay.menuPlay.txtScore.text=PlayerPrefs.GetFloat("totalScore",0).ToString("#,0;(#,0)");
		crwWordLength=0;
	}
}

/// <summary>
/// Mutable grid coordinate of one word tile; (-1,-1) marks a hinted tile the cursor must skip.
/// </summary>
public class ListTileInput
{
	public int posX;
	public int posY;
	public ListTileInput(int x, int y)
	{
		this.posY = y;
		this.posX = x;
	}
}

/*
 * Handles a tap on a crossword tile by turning its local position into grid indices. It then
 * clears the input selection and tile colours and asks TileController to choose input there,
 * passing true on a second consecutive tap of the same tile.
 */
using UnityEngine;

public class TileClick : MonoBehaviour
{
	public static TileClick tileClick;

	private float tempLetterPosX = -1f;

	private float tempLetterPosY = -1f;

	private void Awake()
	{
		TileClick.tileClick = this;
	}

	public void clickTile()
	{
		TileController.tileController.stageOfKeyboard = true;
		MenuPlay.menuPlay.btnHint.GetComponent<UnityEngine.UI.Button>().interactable = true;
		CrosswordsAlgorithm.crosswordsAlgorithm.resetArrayTileCharacterTempWord();
		float sizeTile = CrosswordsAlgorithm.crosswordsAlgorithm.sizeTile;
		// Dividing by the tile size yields a grid index: an x of 150 with a size of 50 gives 3,
		// and the int cast later drops any fraction.
		float posX = base.gameObject.transform.localPosition.x / sizeTile;
		float posY = base.gameObject.transform.localPosition.y / sizeTile;
		TileController.tileController.listTileInput.Clear();
		TileController.tileController.resetColorTile();
		if (posX != this.tempLetterPosX || posY != this.tempLetterPosY)
		{
			TileController.tileController.chooseTileInput((int)posX, (int)posY, false);
			this.tempLetterPosX = posX;
			this.tempLetterPosY = posY;
		}
		else if (posX == this.tempLetterPosX && posY == this.tempLetterPosY)
		{
			TileController.tileController.chooseTileInput((int)posX, (int)posY, true);
			// Resetting to -1 makes a third tap on the same tile behave like a first tap.
			this.tempLetterPosX = -1f;
			this.tempLetterPosY = -1f;
		}
	}
}

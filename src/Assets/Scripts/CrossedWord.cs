/*
 * A word with its clue, direction and start tile, used while generating a crossword. LetterX and
 * LetterY give the grid cell of each letter. SimilarLetterTiles lists the cells where another
 * word's letters could cross this one, and CanAccept tests whether another placed word fits beside
 * it. Letters compare case-insensitively, CompareTo orders words by length, and the copy
 * constructor makes a new start tile, so moving the copy leaves the source in place.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class CrossedWord : IComparable<CrossedWord>
{
		public enum Direction
		{
				Horizontal,
				Vertical
		}

		public string Word;
		public string Clue;
		public Direction WordDirection = Direction.Horizontal;
		public Tile StartingPosition = new Tile (0, 0);

		public CrossedWord (string word, string clue)
		{
				Word = word;
				Clue = clue;
		}

		public CrossedWord (CrossedWord other)
		{
				Word = other.Word;
				Clue = other.Clue;
				WordDirection = other.WordDirection;
				StartingPosition = new Tile (other.StartingPosition.X, other.StartingPosition.Y);
		}

		public int Size {
				get { return Word.Length; }
		}

		public int CompareTo (CrossedWord other)
		{
				return Size.CompareTo (other.Size);
		}

		//while generating, a horizontal word covers (X+i, Y) and a vertical one (X, Y+i)
		public int LetterX (int i)
		{
				return WordDirection == Direction.Horizontal ? StartingPosition.X + i : StartingPosition.X;
		}

		public int LetterY (int i)
		{
				return WordDirection == Direction.Vertical ? StartingPosition.Y + i : StartingPosition.Y;
		}

		//list k holds the tiles of this word whose letter is the letter k of other
		public List<Tile>[] SimilarLetterTiles (CrossedWord other)
		{
				List<Tile>[] SimilarTiles = new List<Tile>[other.Size];

				for (int k = 0; k < other.Size; k++) {
						SimilarTiles [k] = new List<Tile> ();
						for (int i = 0; i < Size; i++) {
								if (SameLetter (Word [i], other.Word [k])) {
										SimilarTiles [k].Add (new Tile (LetterX (i), LetterY (i)));
								}
						}
				}

				return SimilarTiles;
		}

		//1 when other crosses this word on the same letter, 0 when they don't touch, -1 when other would spoil it
		public int CanAccept (CrossedWord other)
		{
				// Returns 0 early when other's span lies more than one cell beyond this word's
				// span on either axis; e.g. this word horizontal from (0,0) with 3 letters spans x
				// 0 to 2, so a vertical other starting at (4,0) has LetterX(0) = 4 > 3 and gives
				// 0.
				if (other.LetterX (other.Size - 1) < LetterX (0) - 1 || other.LetterX (0) > LetterX (Size - 1) + 1
				    || other.LetterY (other.Size - 1) < LetterY (0) - 1 || other.LetterY (0) > LetterY (Size - 1) + 1) {
						return 0;
				}

				bool IsCrossing = false;
				bool IsTouching = false;

				for (int i = 0; i < Size; i++) {
						for (int k = 0; k < other.Size; k++) {
								int Distance = Math.Abs (LetterX (i) - other.LetterX (k)) + Math.Abs (LetterY (i) - other.LetterY (k));

								if (Distance == 0) {
										// A shared cell is allowed only between different
										// directions with the same letter; a parallel overlap or a
										// letter clash returns -1 at once.
										if (other.WordDirection == WordDirection || !SameLetter (Word [i], other.Word [k])) {
												return -1;
										}
										IsCrossing = true;
								} else if (Distance == 1) {
										IsTouching = true;
								}
						}
				}

				if (IsCrossing) {
						return 1;
				}

				// A crossing always sets IsTouching too, since the letters beside the shared cell
				// are one step from it, so crossing wins; touching with no shared cell gives -1.
				return IsTouching ? -1 : 0;
		}

		static bool SameLetter (char a, char b)
		{
				return char.ToUpper (a) == char.ToUpper (b);
		}
}

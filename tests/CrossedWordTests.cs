using System.Collections.Generic;
using System.Linq;
using Xunit;

// The rules GenerateCrossWords places words by: HAUS lies horizontally over (0,0) to (3,0).
public class CrossedWordTests
{
	static CrossedWord Placed (string word, int x, int y, bool vertical)
	{
		CrossedWord placed = new CrossedWord (word, "clue");
		placed.StartingPosition = new Tile (x, y);
		placed.WordDirection = vertical ? CrossedWord.Direction.Vertical : CrossedWord.Direction.Horizontal;
		return placed;
	}

	/// <summary>
	/// CanAccept gives 1 for a crossing on a shared letter, -1 for a clash or a touch along a side
	/// or an end, and 0 when the other word keeps clear; a touch at a diagonal corner counts as
	/// clear.
	/// </summary>
	[Theory]
	[InlineData ("BAUM", 1, -1, true, 1)]     // crosses on the same letter A
	[InlineData ("BAUM", 2, -1, true, -1)]    // crosses on another letter
	[InlineData ("BAUM", 6, -1, true, 0)]     // far away
	[InlineData ("BAUM", 4, 1, true, 0)]      // touches a corner only
	[InlineData ("SONNE", 5, 0, false, 0)]    // one tile apart on the same row
	[InlineData ("HAUS", 0, 0, false, -1)]    // lies on it
	[InlineData ("SONNE", 4, 0, false, -1)]   // continues it on the same row
	[InlineData ("SONNE", 2, 1, false, -1)]   // lies right beside it
	[InlineData ("BAUM", 2, 1, true, -1)]     // ends against it
	[InlineData ("BAUM", 4, -2, true, -1)]    // passes against one of its ends
	public void CanAcceptTellsCrossingFromSpoiling (string other, int x, int y, bool vertical, int expected)
	{
		Assert.Equal (expected, Placed ("HAUS", 0, 0, false).CanAccept (Placed (other, x, y, vertical)));
	}

	[Fact]
	public void SimilarLetterTilesListsTheTilesOfEachLetterOfTheOther ()
	{
		// One list per letter of the other word, in its order, each holding this word's tiles with
		// that letter regardless of case: A of BAUM finds A, a and a in Ananas.
		List<Tile>[] horizontal = Placed ("Ananas", 2, 5, false).SimilarLetterTiles (Placed ("BAUM", 0, 0, true));
		List<Tile>[] vertical = Placed ("ANANAS", 2, 5, true).SimilarLetterTiles (Placed ("Ast", 0, 0, false));

		Assert.Equal (4, horizontal.Length);
		// B does not occur in Ananas, so its list is empty.
		Assert.Empty (horizontal [0]);
		Assert.Equal (new[] { (2, 5), (4, 5), (6, 5) }, horizontal [1].Select (t => (t.X, t.Y)));
		// A vertical word runs down in y: the S at index 5 of ANANAS from (2,5) lies at (2,10).
		Assert.Equal (new[] { (2, 10) }, vertical [1].Select (t => (t.X, t.Y)));
	}
}

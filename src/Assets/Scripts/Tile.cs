/*
 * A serializable grid coordinate whose X and Y are stored as given, with no range checks.
 */
using System;
using UnityEngine;

[Serializable]
public class Tile
{
	private int _x;

	private int _y;

	public Tile(int x, int y)
	{
		this.X = x;
		this.Y = y;
	}

	public int X
	{
		get
		{
			return this._x;
		}
		set
		{
			this._x = value;
		}
	}

	public int Y
	{
		get
		{
			return this._y;
		}
		set
		{
			this._y = value;
		}
	}
}

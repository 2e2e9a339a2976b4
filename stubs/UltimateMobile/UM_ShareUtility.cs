// Stand-in for Ultimate Mobile's sharing: the share sheet is printed with its text and whether a picture is attached.
using System;
using UnityEngine;

public static class UM_ShareUtility
{
	static void ShareSheet (string service, string text, Texture2D picture)
	{
		Console.WriteLine ("share sheet (" + service + "): " + text + (picture != null ? " [picture attached]" : ""));
	}

	public static void ShareMedia (string caption, string message)
	{
		ShareMedia (caption, message, null);
	}

	public static void ShareMedia (string caption, string message, Texture2D picture)
	{
		ShareSheet ("any app", message, picture);
	}

	public static void FacebookShare (string message)
	{
		FacebookShare (message, null);
	}

	public static void FacebookShare (string message, Texture2D picture)
	{
		ShareSheet ("Facebook", message, picture);
	}

	public static void TwitterShare (string message)
	{
		TwitterShare (message, null);
	}

	public static void TwitterShare (string message, Texture2D picture)
	{
		ShareSheet ("Twitter", message, picture);
	}
}

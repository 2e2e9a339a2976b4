// Stand-in for Mobile Native's rate dialog: it prints itself and stays open until the host answers it;
// then OnComplete fires with that answer, and a rating opens the store page.
using System;
using UnityEngine;

public enum MNDialogResult
{
	RATED,
	REMIND,
	DECLINED
}

public class MobileNativeRateUs
{
	static MobileNativeRateUs open;

	readonly string title;
	readonly string message;
	string appUrl;

	public event Action<MNDialogResult> OnComplete;

	public MobileNativeRateUs (string title, string message)
	{
		this.title = title;
		this.message = message;
	}

	public void SetAndroidAppUrl (string url)
	{
		appUrl = url;
	}

	public void Start ()
	{
		Console.WriteLine ("rate dialog: " + title + " - " + message);
		open = this;
	}

	// the player's answer to the open dialog; false when none is open
	public static bool Answer (MNDialogResult result)
	{
		MobileNativeRateUs dialog = open;
		if (dialog == null) {
			return false;
		}
		open = null;
		if (result == MNDialogResult.RATED) {
			Application.OpenURL (dialog.appUrl);
		}
		if (dialog.OnComplete != null) {
			dialog.OnComplete (result);
		}
		return true;
	}
}

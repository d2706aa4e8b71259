// Stands in for the native dialog plugin (NativeDialogs). No window: ShowMessageBox logs the dialog,
// keeps it in Shown (cleared by EngineHost.Reset) and answers at once with its first button.
using System;
using System.Collections.Generic;
using UnityEngine;

public class NativeDialogs
{
	public static readonly NativeDialogs Instance = new NativeDialogs();

	public static readonly List<(string Title, string Message, string[] Buttons)> Shown = new List<(string Title, string Message, string[] Buttons)>();

	static NativeDialogs()
	{
		EngineHost.OnReset += () => Shown.Clear();
	}

	public void ShowMessageBox(string title, string message, string[] buttons, bool cancelable, Action<string> callback)
	{
		Shown.Add((title, message, buttons));
		Debug.Log("[NativeDialogs] " + title + " / " + message + " [" + string.Join("|", buttons) + "] -> " + buttons[0]);
		if (callback != null)
			callback(buttons[0]);
	}
}

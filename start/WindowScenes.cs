using System;
using UnityEngine;

// The windows GameStateManager loads over a scene, and the loading scene between title and stage select.
public static class WindowScenes
{
	public static void Register()
	{
	}
}

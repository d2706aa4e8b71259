using System;
using UnityEngine;

// The stage scene and the prefabs its layouts, balls, icons and effects reach.
public static class StageScene
{
	public static void Register()
	{
	}
}

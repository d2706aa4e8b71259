using System;
using UnityEngine;

// The builders of the prefabs that Resources.Load reaches.
public static partial class Prefabs
{
	public static void Register()
	{
	}
}

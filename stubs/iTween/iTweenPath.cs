// Stand-in for iTween's iTweenPath: a named list of path nodes on an object; GetPath finds the path of
// that name among the active iTweenPath components.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	// The nodes of the active path named requestedName (case ignored), or null when there is none.
	public static Vector3[] GetPath(string requestedName)
	{
		foreach (iTweenPath p in Object.FindObjectsOfType<iTweenPath>())
			if (string.Equals(p.pathName, requestedName, System.StringComparison.OrdinalIgnoreCase))
				return p.nodes.ToArray();
		Debug.Log("No path with that name (" + requestedName + ") exists! Are you sure you wrote it correctly?");
		return null;
	}
}

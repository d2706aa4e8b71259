// Stand-in for NGUI's UIAtlas and UISpriteData: an atlas is a list of named sprite sizes, no texture.
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class UISpriteData
{
	public string name;
	public int width;
	public int height;

	public UISpriteData(string name, int width, int height) { this.name = name; this.width = width; this.height = height; }
}

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();

	// The sprite of that name, or null when the atlas has none.
	public UISpriteData GetSprite(string name)
	{
		foreach (UISpriteData s in spriteList)
			if (s.name == name) return s;
		return null;
	}
}

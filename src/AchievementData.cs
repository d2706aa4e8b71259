/*
 * Inspector data for one achievement. AchievementManager counts it as earned once currentPoint
 * reaches clearPoint, and saves and restores currentPoint and locked.
 */
using UnityEngine;

[RequireComponent(typeof(AchievementManager))]
public class AchievementData : MonoBehaviour {
	public string      title = string.Empty;
	public string      description = string.Empty;
	public string      id;
	public string      getSpriteName = string.Empty;
	public UIAtlas     atlas;
	[HideInInspector]
	public Color       hideSpriteColor = new Color(0.2f, 0.2f, 0.2f);
	public int         clearPoint = 1;
	public int         currentPoint = 0;
	public bool        locked;
}

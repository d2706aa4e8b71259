/*
 * Fills one list row from an AchievementData. A locked achievement leaves the prefab's sprite and
 * labels untouched.
 */
using UnityEngine;
using System;

public class AchievementBoardItem : MonoBehaviour{
	private Action showEndCallBack;
	[SerializeField]
	private UISprite iconSprite;
	[SerializeField]
	private UILabel titleLabel;
	[SerializeField]
	private UILabel descriptionLabel;
	
	public void init(AchievementData data){
		if(!data.locked)
		{
			iconSprite.atlas = data.atlas;
			iconSprite.spriteName = data.getSpriteName;
			// An unlocked but unearned achievement shows its icon tinted with hideSpriteColor, for
			// example currentPoint 0 against clearPoint 1.
			if(data.clearPoint > data.currentPoint){
				iconSprite.color = data.hideSpriteColor;
			}
			titleLabel.text = data.title;
			descriptionLabel.text = data.description;
		}
	}
}

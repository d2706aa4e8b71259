using UnityEngine;

/// <summary>
/// The pop-up that tells which special item was just used. UseItemManager adds it under
/// GUI/Items; it shows the item's sprite and removes itself after dispTime seconds.
/// </summary>
public class SpecialItemPop : MonoBehaviour {

	// Sprite names in SPECIAL_ITEMS order, NONE first.
	[SerializeField]
	private string[] itemSpriteNames;

	[SerializeField]
	private float dispTime = 1.5f;

	public void setItemType( SPECIAL_ITEMS item ){
		// An item without a name keeps the prefab's own sprite.
		if( itemSpriteNames != null && (int)item < itemSpriteNames.Length ){
			GetComponent<UISprite>().spriteName = itemSpriteNames[(int)item];
		}
		Destroy( gameObject, dispTime );
	}
}

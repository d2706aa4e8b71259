/// <summary>
/// スペシャルアイテムのタイプ
/// </summary>
public enum SPECIAL_ITEMS
{
    /// <summary>
    /// NONE is zero, so a default SPECIAL_ITEMS value means no item.
    /// </summary>
    NONE = 0,
    ATOMICBOMB_ITEM,
    HOLEIN_ITEM,
    IGNORE_ITEM,
    MAGNET_ITEM,
    POWERUP_ITEM,
}

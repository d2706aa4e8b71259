
// 購入アイテム種別
public enum PURCHASE_ITEM_PACK
{
	NONE = 0,
	/// <summary>
	/// ADDHEART takes the implicit value 1.
	/// </summary>
	ADDHEART,   //”ハート+1個セット”	600円	100	
	/// <summary>
	/// Ball packs 10 to 15 follow BALL_TYPE order, so pack minus 9 gives the ball type;
	/// ADDBALL_WATER 13 gives WATER_BALL 4.
	/// </summary>
	ADDBALL_NORMAL=10,          //“ノーマルボールセット”	600円	100	
    ADDBALL_BACKSPIN,           //“バックスピンボールセット”	900円	100	
    ADDBALL_PRECIPITATE,    //	”沈殿ボールセット”	900円	100	
    ADDBALL_WATER, //	“水ボールセット”	900円	100	
    ADDBALL_HEAVY,    //”けい重ボールセット”	900円	100	
	ADDBALL_BOMBER, //	“爆弾ボールセット”	900円	100	

	/// <summary>
	/// Item groups start at 90 + 10 × SPECIAL_ITEMS value, with suffix _1 to _4 adding 0 to 3;
	/// MAGNET_ITEM 4 gives 130 to 133.
	/// </summary>
	ATOMICBOMB_ITEM_1 = 100,//“爆弾アイテム1セット”	200円	2	
	ATOMICBOMB_ITEM_2,      //“爆弾アイテム2セット”	500円	5	
	ATOMICBOMB_ITEM_3,      //“爆弾アイテム4セット”	600円	7
	ATOMICBOMB_ITEM_4,      //“爆弾アイテム10セット”	100円	15	
	HOLEIN_ITEM_1 = 110,    //“ホールインアイテム1セット”	200円	2	
	HOLEIN_ITEM_2,          //“ホールインアイテム2セット”	500円	5	
	HOLEIN_ITEM_3,          //“ホールインアイテム4セット”	600円	7
	HOLEIN_ITEM_4,          //“ホールインアイテム10セット”	100円	15	
	IGNORE_ITEM_1 = 120,    //“台無しアイテム1セット”	200円	2	
	IGNORE_ITEM_2,          //“台無しアイテム2セット”	500円	5	
	IGNORE_ITEM_3,          //“台無しアイテム4セット”	600円	7
	IGNORE_ITEM_4,          //“台無しアイテム10セット”	100円	15	
    MAGNET_ITEM_1 = 130,    //“磁石アイテム1セット”	200円	2	
	MAGNET_ITEM_2,          //“磁石アイテム2セット”	500円	5	
	MAGNET_ITEM_3,          //“磁石アイテム4セット”	600円	7
	MAGNET_ITEM_4,          //“磁石アイテム10セット”	100円	15	
    POWERUP_ITEM_1 = 140,   //“パワーアップアイテム1セット”	200円	2	
	POWERUP_ITEM_2,         //“パワーアップアイテム2セット”	500円	5	
	POWERUP_ITEM_3,         //“パワーアップアイテム4セット”	600円	7
	POWERUP_ITEM_4,         //“パワーアップアイテム10セット”	100円	15	

}

/// <summary>
/// Pairs a purchase pack ID with one special item, a price and a count.
/// </summary>
public class SpecialItemPackData{
	public PURCHASE_ITEM_PACK packID;
	public SPECIAL_ITEMS item;
	public int price;
	public int num;
}

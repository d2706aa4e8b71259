
// 購入ピヨコインパック
public enum PurchaseCoinPackEnum
{
	None = 0,
	/// <summary>
	/// PiyoCoin_00 is 1, not 0; None holds 0.
	/// </summary>
	PiyoCoin_00,    //”ピヨコイン32枚セット”「引数values:ランダム();販売価格:300円;獲得P:一律P」
	PiyoCoin_01,    //”ピヨコイン64枚セット”「引数values:ランダム();販売価格:600円;獲得P:一律P」
	PiyoCoin_02,    //”ピヨコイン120枚セット”	「引数values:ランダム();販売価格:900円;獲得P:一律P」
	PiyoCoin_03,    //”ピヨコイン300枚セット”	「引数values:ランダム();販売価格:1,800円;獲得P:一律P」
}

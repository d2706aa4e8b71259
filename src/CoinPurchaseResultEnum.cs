/// <summary>
/// ピヨコイン購入エラーのタイプ
/// </summary>
public enum CoinPurchaseResultEnum
{   
    /// OK
    Purchase_OK = 0,

    /// 購入エラー
    Purchase_Failed,

    /// 上限オーバー
    Coin_Max,

    /// データ検証失敗
    Data_Unvalid,

    /// 要素がActiveでなかったら
    Shop_NoActive,

    /// シーンが違う場合
    Shop_Error,
}

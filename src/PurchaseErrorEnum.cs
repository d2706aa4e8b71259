
	// 購入エラー
public	enum PurchaseErrorEnum
	{
		// 不明エラー
		Unknown = 0, 
		// 端末が対応していない
		BillingNoSupport,
		// 不正な購入データ
		InvalidPurchaseItemData,
		// ユーザーのキャンセル
		UsersCancel,
		// 購入失敗
		PurchaseFailed,
		// 消費失敗
		ConsumeFailed,
		// リストアに失敗した
		RestoreFailed,
	}

/*
 * Turns integer events raised through the FsmEventConnection singleton into native message boxes
 * with a single OK button, and reports some of them to AnalyticsManager. The listener is attached
 * in OnEnable and detached in OnDisable, so only an enabled instance reacts. Each text constant
 * holds a title, a newline and then the body. fsmEventListner picks a constant by event ID,
 * dispDialogWindow splits it into title and body, and dispNativeDialog logs it and shows it.
 */
using System;
using UnityEngine;

public class ErrorMessageDialogManager : MonoBehaviour {
	const string TEST_ERROR_TEXT = "テストエラー送信。\nテストエラーです。";
	const string ITEM_OVER_FLOW_TEXT = "アイテム購入エラー\nアイテムが最大所持数をこえるため、購入できません。";
	const string COIN_LACK_TEXT = "アイテム購入エラー\nコインが不足しているため、購入できません。";
	const string ITEM_DATA_FAILED_TEXT = "アイテム購入エラー\nアイテムの購入情報の取得に失敗しました。\n時間をおいて、もう一度試してね。";
	const string HEART_OVER_FLOW_TEXT = "アイテム購入エラー\nハート数が最大のため購入できません。";
	const string COIN_OVER_FLOW_TEXT = "コイン購入エラー\nコインが最大所持数をこえるため、購入できません。";
	const string NOT_PURCHASE_SUPPORT_TEXT = "通信出来ません\n通信設定・通信状態を確認して、もう一度試してね。";
	const string PURCHASE_DATA_RECIVE_FAILED_TEXT = "通信エラー\n通信状態を確認して、もう一度試してね。";
	const string PURCHASE_CANCEL_TEXT = "コイン購入キャンセル\nコインの購入がキャンセルされました。";
	const string PURCHASE_FAILED_TEXT = "通信エラー\nコインの購入に失敗しました。\u3000通信状態を確認して、もう一度試してね。";
	const string PURCHASE_CONSUME_FAILED_TEXT = "通信エラー\nコインの購入に失敗しました。\u3000通信状態を確認して、もう一度試してね。";
	const string PURCHASE_RESTORE_FAILED_TEXT = "通信エラー\n購入情報のリストアに失敗しました。\u3000通信状態を確認して、もう一度試してね。";
	const string PURCHASE_RESTORE_SUCCESSED_TEXT = "コイン購入完了\nお支払いが完了致しました。";
	const string SAVEDATA_WRITE_FAILED_TEXT = "セーブデータエラー\nセーブデータの書き込みに失敗しました。";
	const string SAVEDATA_READ_FAILED_TEXT = "セーブデータエラー\nセーブデータの読み込みに失敗しました。";
	static Action<string> fd;

	/// <summary>
	/// OnEnable this instance.
	/// </summary>
	void OnEnable() {
		Singleton<FsmEventConnection>.Instance.FSMEventReciveEvent += fsmEventListner;
	}

	/// <summary>
	/// OnDisable this instance.
	/// </summary>
	void OnDisable( ) {
		// Unity objects compare as false once destroyed, so if the connection is already gone, for
		// example during teardown, the handler is not removed from it.
		if(Singleton<FsmEventConnection>.Instance) {
			Singleton<FsmEventConnection>.Instance.FSMEventReciveEvent -= fsmEventListner;
		}
	}

	/// <summary>
	/// Disps the dialog window.
	/// </summary>
	/// <param name="errorMessage">Error message.</param>
	void dispDialogWindow(string errorMessage) {
		// Title is the text before the first newline. With no newline, lines[0] is the whole text,
		// nothing gets replaced and title and body are identical.
		var lines = errorMessage.Split(new []{'\n'});
		var title = lines[0];
		// Replace strips every occurrence of the title followed by a newline, not just the first;
		// "A\nB\nC" gives title "A" and message "B\nC".
		var message = errorMessage.Replace(title + '\n',string.Empty);
		dispNativeDialog(title,message);
	}

	/// <summary>
	/// Disps the native dialog.
	/// </summary>
	/// <param name="title">Title.</param>
	/// <param name="message">Message.</param>
	void dispNativeDialog(string title,string message) {
		Debug.Log("Dialog Disp :" + title + " -> " + message);
		var btnLabel = new []{"OK"};
		// The callback receives the pressed button label and only logs the close. The caller is
		// not blocked while the box is open.
		NativeDialogs.Instance.ShowMessageBox(title, message, btnLabel, false, (string strValue)=> {
			Debug.Log("Daialog Close");
		});
	}

	/// <summary>
	/// エラーFSMイベントのリスナー
	/// </summary>
	/// <param name="eventID">event I.</param>
	/// <param name="arg">Arg.</param>
	private void fsmEventListner(int eventID,int arg){
		// The arg value is ignored. IDs without a case, and 1305, show nothing. Where analytics is
		// reported, the dialog is requested first and the report is skipped when the
		// AnalyticsManager singleton is null.
		switch(eventID) {
		case 1305:
			break;
		case 2300:
			dispDialogWindow(TEST_ERROR_TEXT);
			break;
		case 2301:
			dispDialogWindow(ITEM_OVER_FLOW_TEXT);
			break;
		case 2302:
			dispDialogWindow(COIN_LACK_TEXT);
			break;
		case 2303:
			dispDialogWindow(ITEM_DATA_FAILED_TEXT);
			if(Singleton<AnalyticsManager>.Instance != null) {
				Singleton<AnalyticsManager>.Instance.sendException("Item_Data_Failed",false);
			}
			break;
		case 2304:
			dispDialogWindow(HEART_OVER_FLOW_TEXT);
			break;
		case 2305:
			dispDialogWindow(COIN_OVER_FLOW_TEXT);
			break;
		case 2306:
			dispDialogWindow(NOT_PURCHASE_SUPPORT_TEXT);
			break;
		case 2308:
			dispDialogWindow(PURCHASE_CANCEL_TEXT);
			break;
		case 2310:
			// This text is identical to the one shown for 2309, so users see the same dialog for
			// both events; only the analytics names tell them apart.
			dispDialogWindow(PURCHASE_CONSUME_FAILED_TEXT);
			if(Singleton<AnalyticsManager>.Instance != null) {
				Singleton<AnalyticsManager>.Instance.sendException("Purchase_Consume_Failed",false);
			}
			break;
		case 2307:
			dispDialogWindow(PURCHASE_DATA_RECIVE_FAILED_TEXT);
			if(Singleton<AnalyticsManager>.Instance != null) {
				Singleton<AnalyticsManager>.Instance.sendException("Purchase_DataRecive_Failed",false);
			}
			break;
		case 2309:
			dispDialogWindow(PURCHASE_FAILED_TEXT);
			if(Singleton<AnalyticsManager>.Instance != null) {
				Singleton<AnalyticsManager>.Instance.sendException("Purchase_Failed",false);
			}
			break;
		case 2311:
			dispDialogWindow(PURCHASE_RESTORE_FAILED_TEXT);
			break;
		case 2313:
			dispDialogWindow(SAVEDATA_READ_FAILED_TEXT);
			if(Singleton<AnalyticsManager>.Instance != null) {
				Singleton<AnalyticsManager>.Instance.sendException("Save_Read_Failed",false);
			}
			break;
		case 2312:
			// A write failure is reported under "Save_Load_Failed", while the read failure above
			// uses "Save_Read_Failed".
			dispDialogWindow(SAVEDATA_WRITE_FAILED_TEXT);
			if(Singleton<AnalyticsManager>.Instance != null) {
				Singleton<AnalyticsManager>.Instance.sendException("Save_Load_Failed",false);
			}
			break;
		}
	}
}

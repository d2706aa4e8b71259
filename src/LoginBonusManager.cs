using UnityEngine;

/// <summary>
/// The login bonus: the first stage-select entry of a day gives bonusCoin coins and shows
/// bonusWindow, which LOGINBONUS/OK_BUTTON (2500) closes. The day of the last bonus is saved.
/// </summary>
public class LoginBonusManager : Singleton<LoginBonusManager> {

	public int bonusCoin = 10;
	public GameObject bonusWindow;
	public UILabel bonusLabel;

	void Start () {
		DontDestroyOnLoad(gameObject);
	}

	void OnEnable () {
		Singleton<FsmEventConnection>.Instance.FSMEventReciveEvent += fsmEventListner;
	}

	void OnDisable () {
		if (Singleton<FsmEventConnection>.Instance) {
			Singleton<FsmEventConnection>.Instance.FSMEventReciveEvent -= fsmEventListner;
		}
	}

	public void showLoginBonus(){
		System.DateTime now = System.DateTime.Now;
		// Once a day: only when the last bonus was given before today.
		if(Singleton<SaveManager>.Instance.loadLoginBonusDate().Date >= now.Date){
			return;
		}
		Singleton<SaveManager>.Instance.saveLoginBonusDate(now);
		Singleton<CoinManager>.Instance.addCoin(bonusCoin);
		if(Singleton<AnalyticsManager>.Instance != null){
			Singleton<AnalyticsManager>.Instance.sendTitleCoinGet(bonusCoin);
		}
		bonusLabel.text = bonusCoin.ToString();
		bonusWindow.SetActive(true);
		Singleton<AudioManager>.Instance.playSE(SE_TAG.LOGIN_BONUS);
	}

	private void fsmEventListner(int eventID, int arg){
		if(eventID == 2500){
			bonusWindow.SetActive(false);
		}
	}
}

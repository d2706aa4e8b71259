using UnityEngine;

/// <summary>
/// Holds the coin balance. It is read from SaveManager on first use, saved at every change, kept
/// within 0..Constants.Setting.COIN_MAX, and each change sends COIN_COUNT/CHANGED (2000) with the
/// new count.
/// </summary>
public class CoinManager : Singleton<CoinManager> {

	// -1 until the saved count is read. Reading on first use means no caller depends on start order.
	private int currentCoinCount = -1;

	void Start () {
		DontDestroyOnLoad(gameObject);
	}

	public int currentCoin(){
		if(currentCoinCount < 0){
			currentCoinCount = Mathf.Clamp(SaveManager.Instance.loadCoin(), 0, Constants.Setting.COIN_MAX);
		}
		return currentCoinCount;
	}

	// Pays num coins. When short, sends COIN_COUNT/COIN_LACK (2001) and keeps the balance.
	public bool useCoin(int num){
		if(num < 0){
			return false;
		}
		if(currentCoin() < num){
			FsmEventConnection.Instance.sendFSMGlobalEvent(2001, 0);
			return false;
		}
		changeCoinCount(-num);
		return true;
	}

	// Adds num coins. Coins above COIN_MAX are dropped.
	public void addCoin(int num){
		if(num <= 0){
			return;
		}
		changeCoinCount(num);
	}

	private void changeCoinCount(int num){
		int nextCoinCount = Mathf.Clamp(currentCoin() + num, 0, Constants.Setting.COIN_MAX);
		if(nextCoinCount == currentCoinCount){
			return;
		}
		currentCoinCount = nextCoinCount;
		// Saved at once, so bought coins do not depend on a clean quit.
		SaveManager.Instance.saveCoin(currentCoinCount);
		FsmEventConnection.Instance.sendFSMGlobalEvent(2000, currentCoinCount);
	}
}

/*
 * Counts hearts up to HEART_MAX and refills one every HEART_TIME seconds, measured from preTime, a
 * wall-clock mark saved with the count. While below the maximum, Update checks about once a second
 * and adds every whole period that has elapsed. preTime moves forward by those periods, so partial
 * progress carries over. On pause or quit it saves and schedules a local notification for when the
 * count would be full; on resume it cancels the notification and reloads.
 */
using UnityEngine;
// タイマーと、チケットの数を管理するクラス
// タイマーの保存を自分で行う 


public class HeartManager : Singleton<HeartManager> {

	System.DateTime preTime;
	float deltaCheckTime;
	int currentHeartCount;

	private string[] notificationMessage = {"ハートが貯まったッピ！\nゴルフに連れてって欲しピ！", "ハート満タンだッピィ！\nひよたんくと遊んでピヨピー！", "世界一キュートでまんまるな\nひよたんくが待ってるッピィ！"};

	private string heartNotifiID = "piyogolf_HeartTimer_Notifi";

	bool timerActive = true;
		
	// Use this for initialization
	void Start () {
		
		preTime = System.DateTime.Now;
		
		DontDestroyOnLoad(gameObject);

		loadHeartCount();


		// チケットの数が最大数だったらTimerを動かさない
		if(currentHeartCount >= Constants.Setting.HEART_MAX)
		{
			timerActive = false;
			currentHeartCount = Constants.Setting.HEART_MAX;
		}

		// 通知が残っていたらキャンセルを行う
		PushNotification.Instance.cancelLocalMessage(heartNotifiID);
	}

	void OnApplicationPause(bool pause){
		if(pause){
			// 通知登録
			pushNotifiHeartTimer();

			// 保存
			saveHeartCount();
		}else{
			// 通知キャンセル
			PushNotification.Instance.cancelLocalMessage(heartNotifiID);

			// 時間経過チェック
			loadHeartCount();

		}
	}

	void OnApplicationQuit(){
		
		// 通知登録
		pushNotifiHeartTimer();
		
		// 保存
		saveHeartCount();
	}
	
	// Update is called once per frame
	void Update () {
	
		// ハートが最大値じゃない場合アクティブになる
		if(timerActive){
			deltaCheckTime += Time.deltaTime;
			
			if(deltaCheckTime > 1){
				deltaCheckTime = 0;
				checkElapsedTime();
			}
		}
	}

	
	private void checkElapsedTime(){
		
		int time = (int)(System.DateTime.Now - preTime).TotalSeconds;
		
		if(time >= Constants.Setting.HEART_TIME){
			
			Debug.Log("Heart Timer (Time : " + time + " sec)");

			int earnedHeartNum = 0;
			int checkTime = 0;
			
			// With HEART_TIME of 600 and 1500 seconds elapsed: 2 hearts, preTime moves 1200
			// seconds, and 300 seconds carry toward the next.
			while(time >= Constants.Setting.HEART_TIME){
				time -= Constants.Setting.HEART_TIME;
				earnedHeartNum ++;
				checkTime += Constants.Setting.HEART_TIME;
			}
			
			preTime = preTime.AddSeconds(checkTime);
			
			// preTime > NowTime になっていたらNowTimeにする。
			if(preTime > System.DateTime.Now){
				preTime = System.DateTime.Now;
			}
			
			addHeart(earnedHeartNum);

		}
	}

	private void pushNotifiHeartTimer(){
		
		int heartNum = Constants.Setting.HEART_MAX - currentHeartCount;

		
		if(heartNum == 0){
			return;
		}
		
		int remainSec = (int)getRemainingTime().TotalSeconds; 
		// Time until the next heart plus one full period for each further missing heart; with 3
		// missing, that is 2*HEART_TIME + remainSec.
		int nextSec = (heartNum-1)*Constants.Setting.HEART_TIME + remainSec;


		Debug.Log("pushNotification NextTime second : " + nextSec);

		int messageNum = Random.Range(0,notificationMessage.Length);

		// 通知登録
		PushNotification.Instance.localMessageSecond(heartNotifiID, notificationMessage[messageNum], nextSec);
		
	}
	
	public System.TimeSpan getRemainingTime(){

		
		// 次のハートの時間
		System.DateTime next = preTime.AddSeconds(Constants.Setting.HEART_TIME + 1);

		// 残り時間
		System.TimeSpan span = next - System.DateTime.Now;

		return span;
	}

	private void changeHeartCount(int num){

		Debug.Log("Heart change : " + num);

		int preHeartCount = currentHeartCount;
		// The count stays within 0 to HEART_MAX. Reaching the maximum stops the timer, and leaving
		// it restarts the timer.
		int nextHeartNum = Mathf.Clamp((preHeartCount+num),0 ,Constants.Setting.HEART_MAX);
	
		if(nextHeartNum == Constants.Setting.HEART_MAX)
		{
			timerActive = false;
		}else if(preHeartCount == Constants.Setting.HEART_MAX)
		{
			timerActive = true;

			// Moves preTime up to now so time spent at the maximum does not count toward the next
			// heart.
			if(preTime < System.DateTime.Now){
				preTime = System.DateTime.Now;
			}
		}
		currentHeartCount = nextHeartNum;
		
		FsmEventConnection.Instance.sendFSMGlobalEvent(2100, nextHeartNum);

	}

	private void saveHeartCount(){

		SaveManager.Instance.saveHeartCount(currentHeartCount);
		SaveManager.Instance.saveHeartTimer(preTime);
		Debug.Log("Save Heart");
	}

	private void loadHeartCount(){

		currentHeartCount = SaveManager.Instance.loadHeartCount();
		preTime = SaveManager.Instance.loadHeartTimer();

		Debug.Log("Load Heart");
	}
	
	// getter deta
	public bool isTimerActive(){
		return timerActive;
	}

	public int currentHeart(){
		return currentHeartCount;
	}

	public bool useHeart(int num){
		if(num <= 0){
			return false;
		}

		// ハートが足りなかった時にイベント飛ばす
		if(currentHeartCount < num){
			FsmEventConnection.Instance.sendFSMGlobalEvent(2101, 0);
			return false;
		}

		changeHeartCount(-num);

		return true;
	}

	public bool addHeart(int num){

		if(num <= 0){
			return false;
		}

		if(currentHeartCount == Constants.Setting.HEART_MAX){
			return false;
		}

		changeHeartCount(num);
		
		return true;
	}

	public void timerReset(){
		preTime = System.DateTime.Now;
	}

}

using UnityEngine;

public class MainMission_DestroyAllEnemy : IMainMissionChecker {

	StageManager stageManager;

	public int startCount;
	public int currentCount;
	GameObject defaultHole;

	public override void initialize( int target ){
		// This component must sit on the same object as StageManager.
		stageManager = GetComponent<StageManager>();
		// find hole
		defaultHole = GameObject.FindGameObjectWithTag("Hole");
		// With no Hole tagged in the scene this mission cannot run, so setup stops here.
		if( defaultHole == null ){
			Debug.LogError("MainMission MainMission_DestroyAllEnemy Error : Hole is Aleady Exist");
			return;
		}
		//Hole는 연출을 위해 나중에 등장시킨다.
		defaultHole.SetActive( false );
		defaultHole.GetComponent<Hole>().appearance();

		// Counts enemies only at setup; enemies spawned later are not part of the target.
		startCount = GameObject.FindGameObjectsWithTag("Enemy").Length;
		if( startCount == 0 ){
			Debug.LogError("MainMission_DestroyAllEnemy Error : Eenemy Not Found");
			return;
		}
		currentCount = 0;

		stageManager.onBreakEnemyEvent += onBreakEnemy;
	}

	public override bool missionSuccessed(){
		// Unsubscribes, so this should be called once, when the stage ends.
		stageManager.onBreakEnemyEvent -= onBreakEnemy;
		return currentCount == startCount;
	}

	void onBreakEnemy( GameObject obj ){
		// Each break event counts once; a duplicate event for the same enemy still adds one.
		currentCount++;

		//전부 파괴되었다면
		if( currentCount == startCount ){
			//이 시점에서 Hole이 등장해서 적에게서 떨어지게 한다.
			GameObject currentHole = stageManager.makeNewHole( obj.transform.position );
			//StageManager 의 Event onStageClear() 는 Hole이 playMakerL로부터 요청이 없어도 발동되야 하기 때문에
			//이렇게 했다. 
			if( currentHole == null ){
				//기본적으로 Hole이 있다고 생각하고 동작
				currentHole = defaultHole;
				// The default hole was hidden at setup and is shown again only as a fallback.
				currentHole.SetActive(true);
			}
			//Hole은 연출을 위해 점점 등장
			currentHole.GetComponent<Hole>().appearance();
			//onStageClear 등장 실행( Hole에게 직접한다 - PlayMaker 에게 다로 요청 아 함)
			//ugly code but need..
			stageManager.onHoleAppearance();
			
		}
	}
}

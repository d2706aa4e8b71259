/*
 * Runs the stage-clear bonus sequence as one coroutine: it lowers the music, records which
 * missions succeeded, shows a popup, grants a heart and calls the stage manager's clear bonus.
 * After a pause it walks the mission icons to award score for each succeeded mission, then turns
 * every remaining ball into a ball bonus. Finally it opens the clear window with the three results
 * and the final score. LevelScore, BallsManager and StageManager must sit on the same GameObject,
 * because Awake fetches them with GetComponent and the coroutine uses them without null checks.
 */
using UnityEngine;
using System.Collections;

public class BonusEvents : MonoBehaviour
{
    [SerializeField]
    GameObject bonusPopPrefab;

    [SerializeField]
    GameObject bonusEffectPrefab;

    StageManager stageManager;
    LevelScore levelScore;
    BallsManager ballManager;

    [SerializeField]
    float effectTime = 0.25f;

    void Awake()
    {
        levelScore = GetComponent<LevelScore> ();
        ballManager = GetComponent<BallsManager> ();
        stageManager = GetComponent<StageManager> ();
    }

    /// <summary>
    /// Entry point: it only starts the coroutine and returns at once, so callers must not expect
    /// the score or the clear window to be ready when it returns.
    /// </summary>
    public void bonusUp(IMainMissionChecker mainMission
                        ,ISubMissionChecker subMission1
                        ,ISubMissionChecker subMission2)
    {
        StartCoroutine(stageClearedEvents(mainMission
                                          ,subMission1
                                          ,subMission2));
    }

    IEnumerator stageClearedEvents(IMainMissionChecker mainMission
                                   ,ISubMissionChecker subMission1
                                   ,ISubMissionChecker subMission2)
    {
        Singleton<AudioManager>.Instance.setBGMVolume (0.5f);

        // The mission results are read before the first yield, so the stars shown at the end
        // reflect the state at the moment bonusUp was called.
        bool star1 = mainMission.missionSuccessed ();
        bool star2 = subMission1.missionSuccessed ();
        bool star3 = subMission2.missionSuccessed ();

        // Yielding 0 waits a single frame before the popup is added.
        yield return 0;

        // Both paths are relative to this transform, so the GUI hierarchy must be a child of the
        // object that holds this component.
        GameObject GUIRoot = transform.FindChild ("GUI/Items").gameObject;
        NGUITools.AddChild (GUIRoot,bonusPopPrefab);

        Singleton<HeartManager>.Instance.addHeart (1);

        stageManager.onStageClearBonus ();

        // 演出の待ち時間
        yield return new WaitForSeconds (1.5f);


        Transform missionIcons = transform.FindChild ("GUI/Items/MissionIconGroup/MissionIcon");

        // Children are visited in hierarchy order, and each one can earn at most one award because
        // the branches are chained with else-if.
        foreach(Transform child in missionIcons.transform)
        {
            // The "Stars" child is skipped before the wait at the loop's end, so it costs no time;
            // every other child, awarded or not, costs effectTime.
            if(child.name == "Stars")continue;

            if(star1 && child.name.Contains("Main_"))
            {
                levelScore.addScore(ScoreDefined.StageClear);
                Singleton<AudioManager>.Instance.playSE (SE_TAG.BONUS_GET);

                Instantiate (bonusEffectPrefab, child.position, Quaternion.identity);
                // The offset differs per mission, with main at x 0, sub 1 at -100 and sub 2 at
                // 100, so the three score numbers do not overlap.
                CreateScoreNumberGUI.createScoreNumber (ScoreDefined.StageClear.ToString (), new Vector3 (0, 150, 0));
            }
            else if(star2 && child.name.Contains("Sub1_"))
            {
                levelScore.addScore(ScoreDefined.SubMissionClear);
                Singleton<AudioManager>.Instance.playSE (SE_TAG.BONUS_GET);

                Instantiate (bonusEffectPrefab, child.position, Quaternion.identity);
                CreateScoreNumberGUI.createScoreNumber (ScoreDefined.SubMissionClear.ToString (), new Vector3 (-100, 150, 0));
            }
            else if(star3 && child.name.Contains("Sub2_"))
            {
                levelScore.addScore(ScoreDefined.SubMissionClear);
                Singleton<AudioManager>.Instance.playSE (SE_TAG.BONUS_GET);

                Instantiate (bonusEffectPrefab, child.position, Quaternion.identity);
                CreateScoreNumberGUI.createScoreNumber (ScoreDefined.SubMissionClear.ToString (), new Vector3 (100, 150, 0));
            }

            yield return new WaitForSeconds (effectTime);
        }


        Transform ballSelect = transform.FindChild ("GUI/Items/BallSelectGroup");
        Vector3 ballPos = ballSelect.transform.localPosition;

        // The count is read once and one ball is removed per pass. With 3 balls, the loop awards
        // BallBonus three times, removes three balls and waits 3 × effectTime.
        int ballCount = ballManager.ballCount ();
        for(int i = 0; i < ballCount; i++)
        {
            // The score number uses the group's local position, while the effect below uses its
            // world position.
            CreateScoreNumberGUI.createScoreNumber (ScoreDefined.BallBonus.ToString (), ballPos + new Vector3(0,0,0));
            Vector3 pos = ballSelect.position + new Vector3(0,0,0);
            Instantiate (bonusEffectPrefab, pos, Quaternion.identity);
            Singleton<AudioManager>.Instance.playSE (SE_TAG.BONUS_GET);

            levelScore.addScore(ScoreDefined.BallBonus);
            ballManager.removeAtOne ();
            yield return new WaitForSeconds (effectTime);
        }

        yield return 0;

        // The score is read only after every mission and ball bonus has been added, so the window
        // shows the final total.
        int score = levelScore.score;

        Singleton<GameStateManager>.Instance.dispStageClearWindow (star1, star2, star3, score);
    }
}

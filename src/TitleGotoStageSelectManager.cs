using UnityEngine;

/// <summary>
/// The manager of the loading scene between the title and stage select. GameStateManager loads
/// this scene, waits for loadingEnd, then loads StageSelectScene.
/// </summary>
public class TitleGotoStageSelectManager : MonoBehaviour
{
	[HideInInspector]
	public bool loadingEnd = false;

	// The scene is ready once its objects have woken and started.
	void Start()
	{
		loadingEnd = true;
	}
}

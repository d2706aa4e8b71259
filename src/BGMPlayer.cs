/*
 * Starts the inspector-chosen BGM through the shared audio manager on Start.
 */
using UnityEngine;

public class BGMPlayer : MonoBehaviour 
{
    public BGM_TAG BGMFile;

	void Start () 
    {
        Singleton<AudioManager>.Instance.playBGM(BGMFile);
	}
}

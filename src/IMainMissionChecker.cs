/*
 * Abstract component contract: initialize a main mission with a target number, then report
 * success.
 */
using UnityEngine;

public abstract class IMainMissionChecker : MonoBehaviour {

	public abstract void initialize( int target );
	public abstract bool missionSuccessed();
	
}

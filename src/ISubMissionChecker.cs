/*
 * Abstract component contract: initialize a sub mission with a target number, then report success.
 */
using UnityEngine;

public abstract class ISubMissionChecker : MonoBehaviour {

	public abstract void initialize( int target );
	public abstract bool missionSuccessed();
	
}

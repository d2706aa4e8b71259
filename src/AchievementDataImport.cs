/*
 * Empty component that can only sit beside an AchievementManager.
 */
using UnityEngine;

[RequireComponent(typeof(AchievementManager))]
public class AchievementDataImport : MonoBehaviour {

}

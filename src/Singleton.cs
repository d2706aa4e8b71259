using UnityEngine;

/// <summary>
/// Base of the managers reached through X.Instance. The first instance to wake keeps the place;
/// a duplicate left by a scene reload does not take over.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			// A subclass whose own Awake hides this one is found in the scene instead.
			if (instance == null) {
				instance = (T)FindObjectOfType(typeof(T));
			}
			return instance;
		}
	}

	protected virtual void Awake()
	{
		if (instance == null) {
			instance = this as T;
		}
	}
}

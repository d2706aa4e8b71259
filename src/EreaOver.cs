using UnityEngine;

public class EreaOver : MonoBehaviour {

	// Use this for initialization
    void Awake()
    {
        // Runs before the first frame, so the marker sprite never shows.
        GetComponent<SpriteRenderer>().enabled = false;
    }

}

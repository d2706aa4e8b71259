using UnityEngine;

public class EreaOver : MonoBehaviour {

	// Use this for initialization
    void Awake()
    {
        // Runs before the first frame, so the marker sprite never shows.
        GetComponent<SpriteRenderer>().enabled = false;
    }

    // A ball that enters the out-of-area marker is out of bounds.
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
            GameObject.FindGameObjectWithTag("StageManager").GetComponent<StageManager>().onPlayerOB(col.gameObject);
    }

}

/*
 * Builds a looping conveyor belt at runtime in place of the placed object, whose own sprite and
 * collider are hidden. Start fills the collider's scaled width with as many whole belt-part clones
 * as fit along local x, gives each a velocity along the object's rotation, and adds two edge
 * pieces. Each physics step, FixedUpdate moves any part that has passed the far end back by the
 * belt width, unless the StageManager reports a pause.
 */
using UnityEngine;

public class Conveyor : MonoBehaviour
{
    private StageManager stageManager;

    [SerializeField] private GameObject conveyorParts;
    [SerializeField] private GameObject conveyorEdgeParts;

    private float width;
    private float startXPoint;
    private float endXPoint;

    public float speed = 1.0f;

    private GameObject[] parts;

    private void Awake()
    {
        // Requires an object tagged StageManager; its pause flag is read every physics step.
        stageManager = GameObject.FindGameObjectWithTag("StageManager").GetComponent<StageManager>();
        width = GetComponent<BoxCollider2D>().size.x * gameObject.transform.localScale.x;
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
    }

    private void Start()
    {
        width = GetComponent<BoxCollider2D>().size.x * gameObject.transform.localScale.x;
        // Resetting scale to one makes local positions match world units, so the world-space
        // velocity and local wrap bounds agree.
        gameObject.transform.localScale = Vector3.one;

        float angle = gameObject.transform.rotation.eulerAngles.z;

        float x = Mathf.Cos(angle * Mathf.Deg2Rad);
        float y = Mathf.Sin(angle * Mathf.Deg2Rad);

        Vector2 v = new Vector2(x * speed, y * speed);

        Sprite sprite = conveyorParts.GetComponent<SpriteRenderer>().sprite;

        // Converts the sprite's pixel width to units at 0.01 per pixel, then applies the part
        // prefab's x scale.
        float partWidth = sprite.rect.width * 0.01f * conveyorParts.transform.localScale.x;

        // Truncates to whole parts, e.g. width 5 and partWidth 0.64 give count 7, so width becomes
        // 4.48.
        int count = (int)(width / partWidth);

        width = count * partWidth;

        parts = new GameObject[count];

        // Centres the belt on the object's origin.
        startXPoint = -width * 0.5f;
        endXPoint = startXPoint +( partWidth * count );

        for (int i = 0; i < count; i++)
        {
            float partX = startXPoint + partWidth * i;

            GameObject clone = Instantiate(conveyorParts) as GameObject;
            clone.transform.parent = gameObject.transform;
            clone.transform.localPosition = new Vector3(partX, 0.0f, 0.0f);
            clone.GetComponent<Rigidbody2D>().velocity = v;
            clone.transform.Rotate(new Vector3(0,0,angle));

            parts[i] = clone;
        }

        for(int i = 0; i < 2; i++)
        {
            GameObject clone = Instantiate(conveyorEdgeParts) as GameObject;
            clone.transform.parent = gameObject.transform;
            clone.transform.Rotate(new Vector3(0, 0, angle));

            if (i == 0)
            {
                // Edge pieces sit a tenth of a part width beyond each end.
                clone.transform.localPosition = new Vector3(startXPoint - partWidth * 0.1f, 0.0f, 0.0f);
            }
            else
            {
                clone.transform.localPosition = new Vector3(endXPoint + partWidth * 0.1f, 0.0f, 0.0f);
            }
        }
    }

    private void FixedUpdate()
    {
        if (stageManager.isGamePause)
        {
            return;
        }

        foreach (GameObject clone in parts)
        {
            Vector3 pos = clone.transform.localPosition;

            if (speed > 0.0f)
            {
                if (pos.x > endXPoint)
                {
                    // Subtracting the full width keeps the overshoot, so the spacing between parts
                    // stays even.
                    pos.x -= width;
                }
            }
            else if (speed < 0.0f)
            {
                if (pos.x < startXPoint)
                {
                    pos.x += width;
                }
            }

            clone.transform.localPosition = pos;
        }
    }
}

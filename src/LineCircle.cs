/*
 * On Awake, draws a circle of the given radius in the local XY plane on the attached LineRenderer.
 */
using UnityEngine;

public class LineCircle : MonoBehaviour {
    [SerializeField]
    private int verticals = 1;

    [SerializeField]
    private float radius = 1f;    

    void Awake()
    {
        LineRenderer render = this.GetComponent<LineRenderer>();
        // One extra vertex repeats the first point at 360 degrees so the loop closes; with 4
        // verticals it draws a square.
        render.SetVertexCount(verticals + 1);

        float rad = 360f / verticals * Mathf.Deg2Rad;

        for (int i = 0; i <= verticals; i++) {
            render.SetPosition(i, new Vector3(Mathf.Cos(i * rad) * radius, Mathf.Sin(i * rad) * radius, 0));
        }
    }
}

/*
 * Holds the stage size and the sky and background object names written by the loader. At Start it
 * resolves those names to scene objects and, in the editor, it draws the stage bounds as a red
 * rectangle.
 */
using UnityEngine;

public class StageFieldSetting : MonoBehaviour
{
    public Vector2 stageSizeData;

    [System.Serializable]
    public class BackGroundData
    {
        public string ObjectName;
        [HideInInspector]
        public GameObject gameObj;
    }

    public BackGroundData sky;
    public BackGroundData[] backGrounds;

    void Start ()
    {
        // The exact name is tried first, then the name with "(Clone)" added, since instantiated
        // prefabs carry that suffix; if neither exists, the reference stays null.
        sky.gameObj = GameObject.Find (sky.ObjectName);

        if (sky.gameObj == null)
        {
            sky.gameObj = GameObject.Find (sky.ObjectName + "(Clone)");
        }

        foreach (BackGroundData bg in backGrounds)
        {
            bg.gameObj = GameObject.Find (bg.ObjectName);

            if (bg.gameObj == null)
            {
                bg.gameObj = GameObject.Find (bg.ObjectName + "(Clone)");
            }
        }
    }

    void OnValidate ()
    {
        // Truncates the inspector values to whole numbers, matching the truncation the loader
        // applies.
        stageSizeData = new Vector2 ((int)stageSizeData.x, (int)stageSizeData.y);
    }


    void OnDrawGizmos ()
    {
        // The rectangle is centred on the world origin, not on this object. A scene size of 20×10
        // gives corners at (±10, ±5).
        Vector2 scene = TextureSize.pixelSizeToSceneSize (stageSizeData);

        Gizmos.color = Color.red;
        Gizmos.DrawLine (new Vector3 (-scene.x * 0.5f, -scene.y * 0.5f, 0), new Vector3 (scene.x * 0.5f, -scene.y * 0.5f, 0));
        Gizmos.DrawLine (new Vector3 (-scene.x * 0.5f, scene.y * 0.5f, 0), new Vector3 (scene.x * 0.5f, scene.y * 0.5f, 0));

        Gizmos.DrawLine (new Vector3 (-scene.x * 0.5f, scene.y * 0.5f, 0), new Vector3 (-scene.x * 0.5f, -scene.y * 0.5f, 0));
        Gizmos.DrawLine (new Vector3 (scene.x * 0.5f, scene.y * 0.5f, 0), new Vector3 (scene.x * 0.5f, -scene.y * 0.5f, 0));

        Gizmos.color = Color.white;
    }
}

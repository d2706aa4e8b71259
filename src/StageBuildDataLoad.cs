/*
 * Builds a stage from a comma-separated text asset at Resources "Level/<dataName>". Lines starting
 * with "@" set the level name, size, sky, background names, tween path and material names. Every
 * other line spawns an object from the first prefab folder that holds that name, parents it by
 * name and sets its transform and optional component parameters. The root object is created lazily
 * at the first object line, so header lines must come before it. Afterwards the loader configures
 * the ground root tagged "GroundRoot" and adds a tween path and background mover to the root. It
 * returns false on a bad first line, a missing parent or any exception.
 */
using UnityEngine;
using System.Collections.Generic;

public class StageBuildDataLoad : MonoBehaviour
{
    static Dictionary<string,int> ganmens;
    static Dictionary<string,int> stageTable;

    public bool load(string dataName)
    {
        // Declared outside the try so the catch handler can put the level name in its log; it
        // stays empty if loading fails before "@LevelName" is read.
        string levelName = string.Empty;

        try
        {
            string path = "Level/" + dataName;
            Object asset = Resources.Load (path, typeof(TextAsset));
            TextAsset layout = asset as TextAsset;

            string[] lines = layout.text.Split ('\n');
            GameObject stage = null;
            Vector2 stageSize = Vector2.zero;
            string skyName = string.Empty;
            string[] backGrounds = null;
            int backGCount = 0;
            Vector3[] paths = null;
            string physicsMat = string.Empty;
            string groundMat = string.Empty;

            List<GameObject> parentObjs = new List<GameObject> ();

            for (int i = 0; i < lines.Length; i++)
            {
                string[] line = lines [i].Split (',');

                // Lines with fewer than two fields, such as blank lines, are skipped, and this
                // happens before the first-line check below.
                if (line.Length <= 1)
                    continue;

                // The first line must have "@LevelName" as its first field, or the load stops
                // before anything is created.
                if (i == 0 && line [0] != "@LevelName")
                {
                    Debug.LogError ("StageBuildDataLoad Error: could not load LevelName");
                    Debug.Log (line [0]);
                    return false;
                }

                switch (line [0])
                {
                case "@LevelName":
                    levelName = line [1];
                    break;
                case "@StageSize":
                    // The values are parsed as floats and then truncated to whole numbers, so
                    // "640.7" becomes 640.
                    stageSize = new Vector2 ((int)float.Parse (line [1]), (int)float.Parse (line [2]));
                    break;
                case "@BackGroundSize":
                    // "@BackGroundSize" must come before any "@BackGround" line, since those write
                    // into this array. Surplus "@BackGround" lines go out of range and end in the
                    // catch handler.
                    int backGroundSize = int.Parse (line [1]);
                    backGrounds = new string[backGroundSize];
                    break;
                case "@Sky":
                    skyName = line [1];
                    break;
                case "@BackGround":
                    backGrounds [backGCount] = line [1];
                    backGCount++;
                    break;
                case "@TweenPathSize":
                    int pathSize = int.Parse (line [1]);
                    paths = new Vector3[pathSize];
                    break;
                case "@TweenPath":
                    // Column 1 is the node index and columns 2 and 3 are x and y, with z left at
                    // 0. For example, "@TweenPath,2,1.5,3" sets paths[2] to (1.5, 3, 0). Indices
                    // never written stay at Vector3.zero.
                    int tweenNo = int.Parse (line [1]);
                    paths [tweenNo] = new Vector3 (float.Parse (line [2]), float.Parse (line [3]));
                    break;

                case "@PhysicsMaterial":
                    physicsMat = line [1];
                    break;
                case "@GroundMaterial":
                    groundMat = line [1];
                    break;

                // Any first field that is not a known header keyword is treated as an object name.
                default:

                    //ルートオブジェクト生成
                    if (stage == null)
                    {
                        // The root gets the level name, the "Level" tag and this object as parent.
                        // The values collected so far are copied into StageFieldSetting, which is
                        // why the header must precede the first object line.
                        stage = new GameObject ();
                        stage.name = levelName;
                        stage.tag = "Level";
                        stage.transform.parent = gameObject.transform;

                        //ステージの情報格納
                        var setting = stage.AddComponent< StageFieldSetting> ();
                        setting.stageSizeData = stageSize;

                        setting.sky = new StageFieldSetting.BackGroundData ();
                        setting.sky.ObjectName = skyName;

                        setting.backGrounds = new StageFieldSetting.BackGroundData[backGrounds.Length];
                        for (int j = 0; j < setting.backGrounds.Length; j++)
                        {
                            setting.backGrounds [j] = new StageFieldSetting.BackGroundData ();
                            setting.backGrounds [j].ObjectName = backGrounds [j];
                        }
                        // The root goes into the parent list first, so object lines can name the
                        // level itself as their parent.
                        parentObjs.Add (stage);
                    }

                    GameObject prefab = null;

                    // The folders are searched in a fixed order: Background, Ground, Enemy, Item,
                    // Object, Tips, Gimmick. The first folder holding a prefab of that name wins.
                    if (prefab == null)
                        prefab = (Resources.Load ("Prefab/Stage/Background/" + line [0])) as GameObject;
                    if (prefab == null)
                        prefab = (Resources.Load ("Prefab/Stage/Ground/" + line [0])) as GameObject;
                    if (prefab == null)
                        prefab = (Resources.Load ("Prefab/Stage/Enemy/" + line [0])) as GameObject;
                    if (prefab == null)
                        prefab = (Resources.Load ("Prefab/Stage/Item/" + line [0])) as GameObject;
                    if (prefab == null)
                        prefab = (Resources.Load ("Prefab/Stage/Object/" + line [0])) as GameObject;
                    if (prefab == null)
                        prefab = (Resources.Load ("Prefab/Stage/Tips/" + line [0])) as GameObject;
                    if (prefab == null)
                        prefab = (Resources.Load ("Prefab/Stage/Gimmick/" + line [0])) as GameObject;

                    GameObject stageObject = null;
                    bool prefabFound = (prefab != null);
                    if(prefabFound)
                        stageObject = Instantiate (prefab) as GameObject;

                    //プレハブがなかったときのために、空のオブジェクトを用意
                    if(prefabFound == false)
                    {
                        // An object with no prefab gets exactly the name from column 0, so later
                        // lines can still use it as a parent.
                        stageObject = new GameObject ();
                        stageObject.name = line [0];

                        Debug.Log ("Empty Object Created : " + stageObject.name);
                    }

                    GameObject parentObj = null;
                    //親を探す
                    for (int j = 0; j < parentObjs.Count; j++)
                    {
                        // Column 10 names the parent, which must be the root or an earlier object
                        // (a prefab copy without its "(Clone)" suffix); with duplicate names the
                        // first match wins.
                        if (parentObjs [j].name.Replace ("(Clone)", string.Empty) == line [10])
                        {
                            parentObj = parentObjs [j];
                            break;
                        }
                    }

                    if (parentObj == null)
                    {
                        Debug.LogError ("colud not found parent (" + line [0] + "->" + line [10] + ")");
                        return false;
                    }

                    // An object line needs at least 11 fields: name, position 1–3, rotation 4–6,
                    // scale 7–9 and parent 10. Position is set in world space after parenting,
                    // while scale is local to the parent.
                    stageObject.transform.parent = parentObj.transform;
                    stageObject.transform.position = new Vector3 (float.Parse (line [1]), float.Parse (line [2]), float.Parse (line [3]));
                    // Rotate adds these Euler angles to the rotation the prefab already has
                    // instead of replacing it.
                    stageObject.transform.Rotate (new Vector3 (float.Parse (line [4]), float.Parse (line [5]), float.Parse (line [6])));
                    stageObject.transform.localScale = new Vector3 (float.Parse (line [7]), float.Parse (line [8]), float.Parse (line [9]));

                    //特殊情報
                    if (line.Length >= 12)
                    {
                        switch (line [11])
                        {
                        case "&Conveyor":
                            {
                                var cv = stageObject.GetComponent<Conveyor> ();
                                cv.speed = float.Parse (line [12]);
                            }
                            break;
                        case "&Magnet":
                            {
                                var mg = stageObject.GetComponent<Magnet> ();
                                mg.power = float.Parse (line [12]);
                                // Magnet is the only case that reads two values: power from column
                                // 12 and radius from column 13.
                                mg.powerRadius = float.Parse (line [13]);
                            }
                            break;
                        case "&RollingBar":
                            {
                                var rb = stageObject.GetComponent<RollingBar> ();
                                rb.rollingSpeed = float.Parse (line [12]);
                            }
                            break;
                        case "&Trampoline":
                            {
                                var tp = stageObject.GetComponent<Trampoline> ();
                                tp.power = float.Parse (line [12]);
                            }
                            break;
                        case "&Wind":
                            {
                                var wd = stageObject.GetComponent<Wind> ();
                                wd.power = float.Parse (line [12]);
                            }
                            break;
                        }
                    }

                    // The object is registered only after it is placed, so a line can name only
                    // the root or an earlier line as its parent.
                    parentObjs.Add (stageObject);
                    break;
                }
            }

            // The ground root's name without "(Clone)" selects the resource folder, so a root
            // named "Ground01(Clone)" loads its meshes from "GroundMesh/Ground01/<child name>".
            GameObject groundRoot = GameObject.FindGameObjectWithTag ("GroundRoot");
            string gdName = groundRoot.name.Replace ("(Clone)", string.Empty);
            var dstr = groundRoot.GetComponent<Destroy2D> ();
            string key = "GroundMesh/" + gdName;

            //グラウンドメッシュ・テクスチャ・マスクテクスチャ
            foreach (Transform child in groundRoot.transform)
            {
                string meshKey = key + "/" + child.name;

                MeshFilter flt = child.GetComponent<MeshFilter> ();
                // Every direct child of the ground root must have a MeshFilter; each child is
                // marked static before its mesh is assigned.
                flt.gameObject.isStatic = true;

                Mesh mesh = Resources.Load<Mesh> (meshKey);

                if (mesh != null)
                {
                    // The mesh is reassigned only when it differs; if the mesh is missing, the
                    // child keeps its current mesh and only a log line is written.
                    if (flt.sharedMesh != mesh)
                    {
                        flt.sharedMesh = mesh;
                    }
                } else
                {
                    Debug.Log ("Colud not Load Mesh : " + meshKey);
                }

            }

            //グラウンドマテリアル
            if (groundMat != string.Empty)
            {
                string mk = "Materials/" + groundMat;

                Material mat = Resources.Load<Material> (mk);

                if (mat != null)
                {
                    if (mat != dstr.material)
                    {
                        dstr.material = mat;
                    }
                } else
                {
                    Debug.Log ("Colud not Load Material : " + mk);
                }
            }
            // ----------------------- PhysicsMaterial --------------------------------
            if (physicsMat != string.Empty)
            {

                string pk = "PhysicsMaterials/" + physicsMat;

                PhysicsMaterial2D pysMat = Resources.Load<PhysicsMaterial2D> (pk);

                if (pysMat != null)
                {
                    if (pysMat != dstr.pysicsMat)
                    {
                        dstr.pysicsMat = pysMat;
                    }
                } else
                {
                    Debug.Log ("Colud not Load PhysicsMaterial : " + pk);
                }
            }
            //----------------------------------------------------------------
            //----------------------- Mask --------------------------------

            string mkey = key + "/ColorMask";

            Texture2D mask = Resources.Load<Texture2D> (mkey);

            if (mask != null)
            {
                if (dstr.getMaskTexture () != mask)
                {
                    dstr.setMaskTexture (mask);
                }
            } else
            {
                Debug.Log ("Colud not Load MaskTex : " + mkey);
            }
            //----------------------------------------------------------------

            //遊びのパス追加
            var tweenPath = stage.AddComponent<iTweenPath> ();
            // The node list is cleared first, so the path holds only the nodes from the file and
            // in index order.
            tweenPath.nodes.Clear ();
            foreach (Vector3 p in paths)
            {
                tweenPath.nodes.Add (p);
            }

            //背景初期化
            stage.AddComponent<BackGroundMove> ();


        } catch (System.Exception e)
        {
            // Any failure, such as a missing level asset, an unparsable number or a missing
            // column, ends up here. It is logged, reported to AnalyticsManager when an instance
            // exists, and returns false; objects already created stay in the scene.
            Debug.LogError ("StageBuild Load Exception !!!!! " + levelName + " :" + e.Message);
            if (Singleton<AnalyticsManager>.Instance != null)
            {
                Singleton<AnalyticsManager>.Instance.sendException ("StageBuild_Failed_" + levelName, false);
            }
            return false;
        }

        return true;
    }
}

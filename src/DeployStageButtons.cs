/*
 * Places one stage button at each iTweenPath node listed in SelectIconMove.stageNodeNumber,
 * numbering the buttons from 1 and parenting them under the Stages child.
 */
using UnityEngine;
using System.Collections.Generic;

public class DeployStageButtons : MonoBehaviour {

	public GameObject stageButtonPrefab;

	// Use this for initialization
    void Start()
    {
        int[] stageList = GetComponent<SelectIconMove>().stageNodeNumber;

        List<Vector3> _nodes = GetComponent<iTweenPath>().nodes;
        Transform stageButtons = transform.FindChild("Stages");

		for (int i = 0; i < stageList.Length; i++)
        {
            // Each entry is an index into the path's nodes, so it must be below the node count.
            Vector3 stagePos = _nodes[stageList[i]];
            GameObject stageButton = Instantiate(stageButtonPrefab, stagePos, Quaternion.identity) as GameObject;
            stageButton.name = string.Format("Stage {0}",i+1);
            stageButton.transform.parent = stageButtons;

			stageButton.GetComponent<StageButton>().setupButton(i + 1);
        }
	}
}

/*
 * Queues achievement notifications and shows them one at a time. popUp enqueues display data; each
 * frame, Update dequeues the next entry, adds the popup prefab under the object tagged guiRootTag
 * and hands it popUpEndCall, so the next entry waits until that popup reports it has finished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AchievementPopup : MonoBehaviour
{
    [SerializeField]
    private AchievementPopUI popPrefab;
    [SerializeField]
    private string guiRootTag;
	
	Queue<popData> popQueue;
	bool showingPop = false;
	
	public void popUp(AchievementData achieve)
	{
		// Needs Start to have run first, since the queue is created there.
		popQueue.Enqueue(new popData(achieve.atlas, achieve.getSpriteName, achieve.title ));
	}
	
	void Start()
	{
		popQueue = new Queue<popData>();
	}
	
	void Update()
	{
		if(showingPop)return;
		if(popQueue.Count == 0)return;
		
		GameObject guiRootObject = GameObject.FindGameObjectWithTag (guiRootTag);
        // The entry is dequeued only after the root is found, so on a missing tag it stays queued
        // and is retried next frame.
        if(guiRootObject == null)
        {
            Debug.LogError("GUI Rooot Object Not Find : Tag["+guiRootTag+"]");
			return;
        }
		
		
		popData targetdata = popQueue.Dequeue();
		
        UIRoot root = guiRootObject.GetComponent<UIRoot>();
        GameObject obj = NGUITools.AddChild(guiRootObject, popPrefab.gameObject);
        NGUITools.AdjustDepth(obj, 1000);
        AchievementPopUI pup = obj.GetComponent<AchievementPopUI>();
        pup.show(root, targetdata.atlas, targetdata.spriteName, targetdata.achieveName, popUpEndCall);
		showingPop = true;
	}
	
	void popUpEndCall()
	{
		showingPop = false;
	}
	
	class popData
	{
		public UIAtlas atlas;
		public string spriteName;
		public string achieveName;
		
		public popData(UIAtlas at, string sn, string an)
		{
			atlas = at;
			spriteName = sn;
			achieveName = an;
		}
	}
}

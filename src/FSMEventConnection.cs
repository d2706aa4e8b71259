/*
 * Relays integer events to every subscriber of FSMEventReciveEvent after logging each one with a
 * readable name. The ID-to-name map is built lazily from FSMIDtoName.FSMID on the first send, and
 * Start keeps the object alive across scene loads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// FSM event.
/// </summary>
public class FsmEventConnection : Singleton<FsmEventConnection> {

	/// <summary>
	/// FSMEvent転送用デリゲート
	/// </summary>
	public delegate void FSMEventHandler(int eventID,int arg);
	public event FSMEventHandler FSMEventReciveEvent;


	private Dictionary<int,string> FSMEventDic;


	void Start() {
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// リスナー数
	/// </summary>
	/// <returns>The listner count.</returns>
	public int eventListnerCount() {
		return FSMEventReciveEvent == null ? 0 : FSMEventReciveEvent.GetInvocationList().Length;
	}


	public void sendFSMGlobalEvent(int eventID,int arg=0) {
		if(FSMEventDic == null) {
			buildDictonary();
		}
		// The indexer throws for an ID absent from the table, so such an ID never reaches
		// subscribers.
		Debug.Log("FSM Event : " + FSMEventDic[eventID] + " [" + arg + "]");
		if(FSMEventReciveEvent != null) {
			FSMEventReciveEvent(eventID,arg);
		}
	}

	private void buildDictonary() {
		FSMEventDic = new Dictionary<int,string>();
		foreach(var source in FSMIDtoName.FSMID) {
			// Each entry is read as "name,id". A non-numeric id makes int.Parse throw, and a
			// repeated id keeps the later name.
			var nameAndId = source.Split(new[]{ ',' });
			var FSMeventID = int.Parse(nameAndId[1]);
			var EventName = nameAndId[0];
			FSMEventDic[FSMeventID] = EventName;
		}
	}
}

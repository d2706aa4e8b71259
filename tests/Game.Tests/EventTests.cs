using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The global events the screens talk through, and the pausable coroutines the stage runs on.
public class EventTests : Play
{
	[Fact]
	public void ListenersGetTheIdAndArgumentAndAnUnknownIdThrows()
	{
		List<int> heard = new List<int>();
		FsmEventConnection connection = Singleton<FsmEventConnection>.Instance;
		connection.FSMEventReciveEvent += (id, arg) => heard.Add(id * 1000 + arg);
		connection.sendFSMGlobalEvent(402, 7);
		Assert.Equal(new[] { 402007 }, heard.ToArray());
		Assert.Throws<KeyNotFoundException>(() => connection.sendFSMGlobalEvent(99999, 0));
		Assert.Single(heard);
	}

	[Fact]
	public void EveryIdTheEnumsNameIsInTheTable()
	{
		FsmEventConnection connection = Singleton<FsmEventConnection>.Instance;
		foreach (object id in System.Enum.GetValues(typeof(GlobalEvent))) {
			connection.sendFSMGlobalEvent((int)id, 0);
		}
		foreach (object id in System.Enum.GetValues(typeof(GLOBAL_EVENT))) {
			connection.sendFSMGlobalEvent((int)id, 0);
		}
	}

	[Fact]
	public void MyCoroutineWaitsOnlyForUnpausedTime()
	{
		bool done = false;
		MyCoroutine.start(Wait(() => done = true));
		Run("wait 0.5");
		MyCoroutine.pause();
		Run("wait 2");
		Assert.False(done);
		MyCoroutine.resume();
		Run("wait 0.7");
		Assert.True(done);
	}

	static IEnumerator Wait(System.Action then)
	{
		yield return new MyCoroutine.WaitForSeconds(1f);
		then();
	}
}

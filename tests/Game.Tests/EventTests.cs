/*
 * Checks the global event hub, which gives its listeners the id and argument of each sent event
 * and rejects ids missing from the FSMIDtoName table. The test also checks that every value of
 * both event enums appears in that table.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

// The global events the screens talk through.
public class EventTests : Play
{
	[Fact]
	public void ListenersGetTheIdAndArgumentAndAnUnknownIdThrows()
	{
		List<int> heard = new List<int>();
		FsmEventConnection connection = Singleton<FsmEventConnection>.Instance;
		// Packs id and argument into one int: sending 402 with 7 gives 402 * 1000 + 7 = 402007.
		connection.FSMEventReciveEvent += (id, arg) => heard.Add(id * 1000 + arg);
		connection.sendFSMGlobalEvent(402, 7);
		Assert.Equal(new[] { 402007 }, heard.ToArray());
		// An unknown id throws before any listener runs, so heard keeps its single entry.
		Assert.Throws<KeyNotFoundException>(() => connection.sendFSMGlobalEvent(99999, 0));
		Assert.Single(heard);
	}

	[Fact]
	public void EveryIdTheEnumsNameIsInTheTable()
	{
		// Each entry's id is the text after its last comma.
		int[] table = FSMIDtoName.FSMID.Select(entry => int.Parse(entry.Substring(entry.LastIndexOf(',') + 1))).ToArray();
		foreach (object id in System.Enum.GetValues(typeof(GlobalEvent))) {
			Assert.Contains((int)id, table);
		}
		foreach (object id in System.Enum.GetValues(typeof(GLOBAL_EVENT))) {
			Assert.Contains((int)id, table);
		}
	}
}

/*
 * Exercises the static EventSystem, where listeners are keyed by an enum value and called with
 * zero to six typed arguments. The first listener's delegate signature fixes the signature for
 * that event, so a mismatched add, remove or broadcast throws. Events are distinct per enum type
 * even when the numbers match. A broadcast with onMainThread goes through the static loom field.
 * Every test removes what it added because the registry is shared by the whole process.
 */
using System;
using System.Collections.Generic;
using BraroNia.Utils;
using Xunit;

namespace BraroNia.Tests
{
	public class EventSystemTests
	{
		// 只在本文件使用的事件值
		enum GameEvent
		{
			Zero = 7100,
			One,
			Two,
			Three,
			Four,
			Five,
			Six,
			Mismatch,
			Main,
		}

		// 与 GameEvent.Mismatch 同值的另一类事件
		enum OtherEvent
		{
			Mismatch = GameEvent.Mismatch,
		}

		[Fact]
		public void AddBroadcastRemove_ZeroToSixArguments()
		{
			var seen = new List<string>();
			Action zero = () => seen.Add("0");
			Action<int> one = a => seen.Add($"1:{a}");
			Action<int, string> two = (a, b) => seen.Add($"2:{a}{b}");
			Action<int, int, int> three = (a, b, c) => seen.Add($"3:{a + b + c}");
			Action<int, int, int, int> four = (a, b, c, d) => seen.Add($"4:{a + b + c + d}");
			Action<int, int, int, int, int> five = (a, b, c, d, e) => seen.Add($"5:{a + b + c + d + e}");
			Action<int, int, int, int, int, int> six = (a, b, c, d, e, f) => seen.Add($"6:{a + b + c + d + e + f}");
			EventSystem.AddListener(GameEvent.Zero, zero);
			EventSystem.AddListener(GameEvent.One, one);
			EventSystem.AddListener(GameEvent.Two, two);
			EventSystem.AddListener(GameEvent.Three, three);
			EventSystem.AddListener(GameEvent.Four, four);
			EventSystem.AddListener(GameEvent.Five, five);
			EventSystem.AddListener(GameEvent.Six, six);

			EventSystem.Broadcast(GameEvent.Zero);
			EventSystem.Broadcast(GameEvent.One, 1);
			EventSystem.Broadcast(GameEvent.Two, 2, "b");
			EventSystem.Broadcast(GameEvent.Three, 1, 1, 1);
			EventSystem.Broadcast(GameEvent.Four, 1, 1, 1, 1);
			EventSystem.Broadcast(GameEvent.Five, 1, 1, 1, 1, 1);
			EventSystem.Broadcast(GameEvent.Six, 1, 1, 1, 1, 1, 1);
			// Each handler ran once, in broadcast order, with its own arguments; for example,
			// Three gets 1+1+1 and records "3:3".
			Assert.Equal(new[] { "0", "1:1", "2:2b", "3:3", "4:4", "5:5", "6:6" }, seen);

			EventSystem.RemoveListener(GameEvent.Zero, zero);
			EventSystem.RemoveListener(GameEvent.One, one);
			EventSystem.RemoveListener(GameEvent.Two, two);
			EventSystem.RemoveListener(GameEvent.Three, three);
			EventSystem.RemoveListener(GameEvent.Four, four);
			EventSystem.RemoveListener(GameEvent.Five, five);
			EventSystem.RemoveListener(GameEvent.Six, six);
			seen.Clear();
			EventSystem.Broadcast(GameEvent.Zero);
			EventSystem.Broadcast(GameEvent.One, 1);
			EventSystem.Broadcast(GameEvent.Six, 1, 1, 1, 1, 1, 1);
			// Broadcasting to an event whose listeners were all removed is silent, not an error.
			Assert.Empty(seen);
		}

		[Fact]
		public void OtherSignature_ThrowsListenerOrBroadcastException()
		{
			Action<int> handler = a => { };
			EventSystem.AddListener(GameEvent.Mismatch, handler);
			try
			{
				// The event already holds an Action<int>. Adding an Action<string>, removing a
				// parameterless Action, or broadcasting with a string or with no argument all
				// conflict with it.
				Assert.Throws<EventSystem.ListenerException>(() => EventSystem.AddListener<string>(GameEvent.Mismatch, s => { }));
				Assert.Throws<EventSystem.ListenerException>(() => EventSystem.RemoveListener(GameEvent.Mismatch, () => { }));
				Assert.Throws<EventSystem.BroadcastException>(() => EventSystem.Broadcast(GameEvent.Mismatch, "text"));
				Assert.Throws<EventSystem.BroadcastException>(() => EventSystem.Broadcast(GameEvent.Mismatch));

				// 同值不同类型的枚举是另一个事件
				var other = new List<string>();
				Action<string> otherHandler = s => other.Add(s);
				EventSystem.AddListener(OtherEvent.Mismatch, otherHandler);
				EventSystem.Broadcast(OtherEvent.Mismatch, "x");
				EventSystem.RemoveListener(OtherEvent.Mismatch, otherHandler);
				Assert.Equal(new[] { "x" }, other);
			}
			finally
			{
				// Removing the handler in finally keeps it out of later tests even when an assert
				// fails.
				EventSystem.RemoveListener(GameEvent.Mismatch, handler);
			}
			// Once the last listener is gone, removing it again throws ListenerException instead
			// of being ignored.
			Assert.Throws<EventSystem.ListenerException>(() => EventSystem.RemoveListener(GameEvent.Mismatch, handler));
		}

		[Fact]
		public void OnMainThread_RunsThroughLoom_ThrowsWithoutOne()
		{
			var seen = new List<int>();
			Action<int> handler = a => seen.Add(a);
			EventSystem.AddListener(GameEvent.Main, handler);
			var loom = new ImmediateLoom();
			try
			{
				EventSystem.loom = loom;
				// ImmediateLoom runs the action synchronously, so the handler has already run when
				// Broadcast returns; "main:0" shows that a zero delay was passed.
				EventSystem.Broadcast(GameEvent.Main, 5, onMainThread: true);
				Assert.Equal(new[] { 5 }, seen);
				Assert.Equal(new[] { "main:0" }, loom.Calls);

				EventSystem.loom = null;
				// With no loom, the broadcast throws before any handler runs, so 6 is never
				// recorded.
				Assert.Throws<EventSystem.LoomException>(() => EventSystem.Broadcast(GameEvent.Main, 6, onMainThread: true));
				Assert.Equal(new[] { 5 }, seen);
			}
			finally
			{
				EventSystem.RemoveListener(GameEvent.Main, handler);
			}
		}
	}
}

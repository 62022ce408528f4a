/*
 * Tests the Context state machine. Assigning State ends the old state, starts the new one and sets
 * its Context, while assigning the current state again does nothing. Update runs the current
 * state's Update unless its Request returns true.
 */
using System.Collections.Generic;
using BraroNia.Utils;
using Xunit;

namespace BraroNia.Tests
{
	public class StateTests
	{
		class NamedState : State
		{
			readonly string name;
			readonly List<string> seen;

			public NamedState(string name, List<string> seen)
			{
				this.name = name;
				this.seen = seen;
			}

			public override void Start() => seen.Add(name + ".Start");
			public override void Update() => seen.Add(name + ".Update");
			public override void End() => seen.Add(name + ".End");
		}

		// Request 为 true 的状态
		class BusyState : NamedState, IState
		{
			public BusyState(string name, List<string> seen) : base(name, seen) { }

			/// <summary>
			/// "new" only hides the base method; re-implementing IState on this class is what makes
			/// interface calls reach this Request.
			/// </summary>
			public new bool Request() => true;
		}

		[Fact]
		public void SettingState_EndsOldStartsNew_UpdateDrivesCurrent()
		{
			var seen = new List<string>();
			var context = new Context();
			var idle = new NamedState("idle", seen);
			var login = new NamedState("login", seen);

			context.State = idle;
			context.Update();
			context.State = login;
			context.State = login;
			context.Update();

			Assert.Equal(new[] { "idle.Start", "idle.Update", "idle.End", "login.Start", "login.Update" }, seen);
			// The ended state's Context is cleared to null.
			Assert.Null(idle.Context);
			Assert.Same(context, login.Context);
		}

		[Fact]
		public void StateWhoseRequestIsTrue_SkipsUpdate()
		{
			var seen = new List<string>();
			var context = new Context { State = new BusyState("busy", seen) };

			context.Update();

			Assert.Equal(new[] { "busy.Start" }, seen);
		}
	}
}

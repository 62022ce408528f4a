/*
 * Checks that CommonUiUtil's static wrapper methods pass their arguments on to matching static
 * events. It also checks that the Fix*Text events rewrite only the content text, and that an
 * exception from a handler is logged instead of escaping. Each test subscribes lambdas that record
 * into a list or a RecordingLog, calls the wrappers, and then unsubscribes in a finally block. The
 * unsubscribing matters because the events are static, so handlers left behind would still fire in
 * later tests.
 */
using System;
using System.Collections.Generic;
using BraroNia.Log;
using BraroNia.UI;
using Xunit;

namespace BraroNia.Tests
{
	public class UiTests
	{
		[Fact]
		public void EachCall_RaisesItsEventWithItsArguments()
		{
			var seen = new List<string>();
			Action confirm = () => { };
			Action<object, float, string> loading = (t, s, e) => seen.Add($"loading {t} {s} {e}");
			Action<object> hide = t => seen.Add($"hide {t}");
			// Delegates are compared with ==, so the recorded text shows whether the exact confirm
			// instance arrived and whether the null cancel callback stayed null.
			Action<object, string, string, Action, Action, CommonUiUtil.DialogOption> dialog = (t, a, b, c, d, o) => seen.Add($"dialog {t} {a} {b} {c == confirm} {d == null} {o}");
			Action<object, string, string, (string, Action), (string, Action), CommonUiUtil.DialogOption> newDialog = (t, a, b, c, d, o) => seen.Add($"new {t} {a} {b} {c.Item1} {d.Item1} {o}");
			Action<object, string, float> msg = (t, m, s) => seen.Add($"msg {t} {m} {s}");
			Action<float> sms = s => seen.Add($"sms {s}");
			Action<string> url = u => seen.Add($"url {u}");
			Action<Action> focus = a => seen.Add($"focus {a == confirm}");
			Action quit = () => seen.Add("quit");
			Action<string> scene = s => seen.Add($"scene {s}");
			CommonUiUtil.ShowLoadingAction += loading;
			CommonUiUtil.HideLoadingAction += hide;
			CommonUiUtil.ShowDialogAction += dialog;
			CommonUiUtil.ShowNewDialogAction += newDialog;
			CommonUiUtil.ShowMsgAction += msg;
			CommonUiUtil.WaitSmsTextAction += sms;
			CommonUiUtil.OpenUrlAction += url;
			CommonUiUtil.FocusCheckAction += focus;
			CommonUiUtil.ApplicationQuit += quit;
			CommonUiUtil.OpenScene += scene;
			try
			{
				CommonUiUtil.ShowLoadingWindow("login", 5f, "x");
				CommonUiUtil.HideLoadingWindow("login");
				CommonUiUtil.ShowDialogWindow("login", "T", "C", confirm, null, CommonUiUtil.DialogOption.OnlyAgreeBtn);
				// No option is passed here, so the "Both" in the expected text is the default
				// DialogOption for the new dialog; ("no", null) shows that a tuple holding a null
				// action still reaches the handler.
				CommonUiUtil.ShowNewDialogWindow("login", "T", "C", ("ok", confirm), ("no", null));
				// No duration is passed, so the expected "msg login hi 4" shows that the default
				// duration is 4.
				CommonUiUtil.ShowMsg("login", "hi");
				CommonUiUtil.SetWaitSmsText(60f);
				CommonUiUtil.OpenUlr("https://game.example/");
				CommonUiUtil.AddFocusCheckAction(confirm);
				CommonUiUtil.OnApplicationQuit();
				CommonUiUtil.OnOpenScene("Main");
			}
			finally
			{
				CommonUiUtil.ShowLoadingAction -= loading;
				CommonUiUtil.HideLoadingAction -= hide;
				CommonUiUtil.ShowDialogAction -= dialog;
				CommonUiUtil.ShowNewDialogAction -= newDialog;
				CommonUiUtil.ShowMsgAction -= msg;
				CommonUiUtil.WaitSmsTextAction -= sms;
				CommonUiUtil.OpenUrlAction -= url;
				CommonUiUtil.FocusCheckAction -= focus;
				CommonUiUtil.ApplicationQuit -= quit;
				CommonUiUtil.OpenScene -= scene;
			}

			// The entries must appear in call order, so each event has fired by the time its
			// wrapper returns; floats print without decimals, so 5f shows as "5".
			Assert.Equal(new[]
			{
				"loading login 5 x", "hide login", "dialog login T C True True OnlyAgreeBtn", "new login T C ok no Both",
				"msg login hi 4", "sms 60", "url https://game.example/", "focus True", "quit", "scene Main",
			}, seen);
		}

		[Fact]
		public void FixTextEvents_RewriteContentNotTitle()
		{
			var seen = new List<string>();
			Func<string, string> fixDialog = s => "dialog:" + s;
			Func<string, string> fixNew = s => "new:" + s;
			Func<string, string> fixMsg = s => "msg:" + s;
			Action<object, string, string, Action, Action, CommonUiUtil.DialogOption> dialog = (t, a, b, c, d, o) => seen.Add(a + "/" + b);
			Action<object, string, string, (string, Action), (string, Action), CommonUiUtil.DialogOption> newDialog = (t, a, b, c, d, o) => seen.Add(a + "/" + b);
			Action<object, string, float> msg = (t, m, s) => seen.Add(m);
			CommonUiUtil.FixDialogTextEvent += fixDialog;
			CommonUiUtil.FixNewDialogTextEvent += fixNew;
			CommonUiUtil.FixMsgTextEvent += fixMsg;
			CommonUiUtil.ShowDialogAction += dialog;
			CommonUiUtil.ShowNewDialogAction += newDialog;
			CommonUiUtil.ShowMsgAction += msg;
			try
			{
				// The title passes through unchanged while the content goes through the fix
				// function for this window type, giving "title/dialog:key"; each window type uses
				// its own fix event.
				CommonUiUtil.ShowDialogWindow(this, "title", "key", null, null);
				CommonUiUtil.ShowNewDialogWindow(this, "title", "key", ("ok", null), ("no", null));
				CommonUiUtil.ShowMsg(this, "key");
			}
			finally
			{
				CommonUiUtil.FixDialogTextEvent -= fixDialog;
				CommonUiUtil.FixNewDialogTextEvent -= fixNew;
				CommonUiUtil.FixMsgTextEvent -= fixMsg;
				CommonUiUtil.ShowDialogAction -= dialog;
				CommonUiUtil.ShowNewDialogAction -= newDialog;
				CommonUiUtil.ShowMsgAction -= msg;
			}

			Assert.Equal(new[] { "title/dialog:key", "title/new:key", "msg:key" }, seen);
		}

		[Fact]
		public void ThrowingHandlerIsLogged_NothingSubscribedIsNoError()
		{
			var log = new RecordingLog();
			// Sends log output to the recording log so that the swallowed exception can be
			// counted.
			LogHelper.Instance.Init(log, true);
			Action<string> thrower = s => throw new InvalidOperationException("boom " + s);
			CommonUiUtil.OpenScene += thrower;
			try
			{
				CommonUiUtil.OnOpenScene("Main");
			}
			finally
			{
				CommonUiUtil.OpenScene -= thrower;
			}
			// Exactly one entry means OnOpenScene caught the handler's exception and logged it
			// with the event name and message, and the exception never reached the test.
			Assert.Single(log.Entries);
			Assert.StartsWith("Error:OpenScene Get Err:", log.Entries[0]);
			Assert.Contains("boom Main", log.Entries[0]);

			// With no handlers left, these calls must neither throw nor log, so the entry count
			// stays at one.
			CommonUiUtil.OnOpenScene("Main");
			CommonUiUtil.ShowDialogWindow(this, "t", "c", null, null);
			CommonUiUtil.OnApplicationQuit();
			Assert.Single(log.Entries);
		}
	}
}

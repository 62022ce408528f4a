using BraroNia.Log;
using System;

namespace BraroNia.UI
{
	/// <summary>
	/// Static routing point for UI requests. Handlers are static, so a subscriber stays referenced
	/// until it unsubscribes.
	/// </summary>
	public static class CommonUiUtil
	{
		/// <summary>
		/// 提示框显示的选项
		/// Agree代表左边一般是同意",DisAgree代表右边一般是不同意"
		/// </summary>
		public enum DialogOption
		{
			/// <summary>
			/// 是/否都显示
			/// </summary>
			Both,

			/// <summary>
			/// 只显示右侧按钮(不同意)
			/// </summary>
			OnlyDisAgreeBtn,

			/// <summary>
			/// 只显示左侧按钮(同意)
			/// </summary>
			OnlyAgreeBtn
		}

		#region 事件，所有库使用的触发一次性全部实现的UI都会在这里路由

		public static event Action<object, float, string> ShowLoadingAction;
		public static event Action<object> HideLoadingAction;
		/// <summary>
		/// 路由过来的触发事件
		/// object : 调用者，用于区分哪个Manager调用UI底层，注意了解BraroNia的命名规范
		/// string : 标题
		/// string : 具体内容
		/// Action : 确认的回调
		/// Action : 取消的回调
		/// DialogOption是否只显示左侧按钮或者右侧按钮，默认显示所有按钮
		/// </summary>
		public static event Action<object, string, string, Action, Action, DialogOption> ShowDialogAction;

		/// <summary>
		/// object : 调用者，用于区分哪个Manager调用UI底层，注意了解BraroNia的命名规范
		/// string : 标题
		/// string : 具体内容
		/// Action : 确认的回调
		/// Action : 取消的回调
		/// </summary>
		public static event Action<object, string, string, (string, Action), (string, Action), DialogOption> ShowNewDialogAction;

		public static event Action<object, string, float> ShowMsgAction;
		public static event Action<float> WaitSmsTextAction;
		public static event Action<string> OpenUrlAction;
		public static event Action<Action> FocusCheckAction;
		public static event Action ApplicationQuit;
		public static event Action<string> OpenScene;

		/// <summary>
		/// If several handlers subscribe to one Fix event, only the last handler's return value is
		/// used.
		/// </summary>
		public static event Func<string, string> FixMsgTextEvent;
		public static event Func<string, string> FixDialogTextEvent;
		public static event Func<string, string> FixNewDialogTextEvent;

		#endregion 事件

		#region 方法，用来触发上面的事件

		/// <summary>
		/// call => ShowLoadingAction
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="t"></param>
		/// <param name="destoryTime">多久后关闭Loading</param>
		/// <param name="extra">额外的数据信息</param>
		public static void ShowLoadingWindow<T>(T t, float destoryTime = 3f, string extra = "")
		{
			// When nothing is subscribed, the call does nothing. If a handler throws, the error is
			// logged, not passed on, and later handlers in the chain do not run.
			try
			{
				// destoryTime defaults to 3 seconds. What it means is up to the handler.
				ShowLoadingAction?.Invoke(t, destoryTime, extra);
			}
			catch (Exception e)
			{
				LogHelper.Instance.LogError(string.Format("ShowLoadingWindow Get Err:{0}", e));
			}
		}

		/// <summary>
		/// call => HideLoadingAction
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="t"></param>
		public static void HideLoadingWindow<T>(T t)
		{
			try
			{
				HideLoadingAction?.Invoke(t);
			}
			catch (Exception e)
			{
				LogHelper.Instance.LogError(string.Format("HideLoadingWindow Get Err:{0}", e));
			}
		}

		/// <summary>
		/// call => ShowDialogAction
		/// 旧版，只有一个回调通过标志位判定是确认还是取消
		/// GP2中出现特殊需求，确认、取消，弹窗按钮分为两个回调
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="t">调用者，用于区分哪个Manager调用UI底层，注意了解BraroNia的命名规范</param>
		/// <param name="title">标题</param>
		/// <param name="content">具体内容</param>
		/// <param name="onConfirm">确认的回调</param>
		/// <param name="onCancel">取消的回调</param>
		public static void ShowDialogWindow<T>(T t, string title, string content, Action onConfirm, Action onCancel, DialogOption hideConfirmOrCancel = DialogOption.Both)
		{
			try
			{
				// The text is rewritten before the show check, so the Fix handler runs even when
				// nothing shows the dialog.
				if (FixDialogTextEvent != null)
				{
					// 将传入的内容映射出一个静态文本来显示
					content = FixDialogTextEvent(content);
				}

				// Only content is passed through the Fix event. The title is passed unchanged.
				ShowDialogAction?.Invoke(t, title, content, onConfirm, onCancel, hideConfirmOrCancel);
			}
			catch (Exception e)
			{
				LogHelper.Instance.LogError(string.Format("ShowDialogAction Get Err:{0}", e));
			}
		}

		/// <summary>
		/// call => ShowNewDialogAction
		/// 新版
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="t"></param>
		/// <param name="title"></param>
		/// <param name="content"></param>
		/// <param name="btnStr2OnConfirm"></param>
		/// <param name="btnStr2OnCancel"></param>
		/// <param name="hideConfirmOrCancel"></param>
		public static void ShowNewDialogWindow<T>(T t, string title, string content, (string, Action) btnStr2OnConfirm, (string, Action) btnStr2OnCancel, DialogOption hideConfirmOrCancel = DialogOption.Both)
		{
			try
			{
				// Same text rewriting as the old dialog, but through its own
				// FixNewDialogTextEvent.
				if (FixNewDialogTextEvent != null)
				{
					// 将传入的内容映射出一个静态文本来显示
					content = FixNewDialogTextEvent(content);
				}

				// Each tuple pairs a button label with its callback.
				ShowNewDialogAction?.Invoke(t, title, content, btnStr2OnConfirm, btnStr2OnCancel, hideConfirmOrCancel);
			}
			catch (Exception e)
			{
				LogHelper.Instance.LogError(string.Format("ShowNewDialogWindow Get Err:{0}", e));
			}
		}

		/// <summary>
		/// call => ShowMsgAction
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="t"></param>
		/// <param name="msg"></param>
		/// <param name="seconds"></param>
		public static void ShowMsg<T>(T t, string msg, float seconds = 4f)
		{
			try
			{
				// Messages default to 4 seconds on screen.
				if (FixMsgTextEvent != null)
				{
					// 将传入的内容映射出一个静态文本来显示
					msg = FixMsgTextEvent(msg);
				}

				ShowMsgAction?.Invoke(t, msg, seconds);
			}
			catch (Exception e)
			{
				LogHelper.Instance.LogError(string.Format("ShowMsg Get Err:{0}", e));
			}
		}

		/// <summary>
		/// 发送验证码后等待计时文本
		/// </summary>
		/// <param name="waitSeconds"></param>
		public static void SetWaitSmsText(float waitSeconds)
		{
			try
			{
				WaitSmsTextAction?.Invoke(waitSeconds);
			}
			catch (Exception e)
			{
				LogHelper.Instance.LogError(string.Format("SetWaitSmsText Get Err:{0}", e));
			}
		}

		/// <summary>
		/// call => OpenUrlAction 打开条款/公告/游戏官网
		/// </summary>
		/// <param name="url"></param>
		public static void OpenUlr(string url)
		{
			try
			{
				OpenUrlAction?.Invoke(url);
			}
			catch (Exception e)
			{
				LogHelper.Instance.LogError(string.Format("OpenUlr Get Err:{0}", e));
			}
		}

		/// <summary>
		/// call => FocusCheckAction
		/// </summary>
		/// <param name="action"></param>
		public static void AddFocusCheckAction(Action action)
		{
			try
			{
				// The action is handed to the handler. This call does not run it.
				FocusCheckAction?.Invoke(action);
			}
			catch (Exception e)
			{
				LogHelper.Instance.LogError(string.Format("AddFocusCheckAction Get Err:{0}", e));
			}
		}

		public static void OnApplicationQuit()
		{
			try
			{
				// A handler that throws is logged, and later quit handlers do not run.
				ApplicationQuit?.Invoke();
			}
			catch (Exception e)
			{
				LogHelper.Instance.LogError(string.Format("ApplicationQuit Get Err:{0}", e));
			}
		}

		public static void OnOpenScene(string sceneName)
		{
			try
			{
				OpenScene?.Invoke(sceneName);
			}
			catch (Exception e)
			{
				LogHelper.Instance.LogError(string.Format("OpenScene Get Err:{0}", e));
			}
		}

		#endregion 方法
	}
}

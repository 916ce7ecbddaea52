/*
 * Startup path: quits when the single-instance check fails, logs unhandled exceptions, runs the
 * update check, and shows the main form only after the license check passes.
 */
using System;
using System.Windows.Forms;
using Gallefen.Apps.Management;
using Gallefen.Apps.Marketing.Tencent;

namespace Gallefen.Apps
{
	internal static class Program
	{
		public const string APP_CODE = "102";
		public const string APP_NAME = "FENDEVO";

		[STAThread]
		static void Main()
		{
			bool res = false;

			//	检查是否已经有实例
			res = Context.Instance.IsStartApplication(APP_NAME);
			if (!res)
				return;

			//	注册全局异常捕获
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler((s, e) =>
			{
				// Only records the exception text; the process still terminates afterwards.
				Logger.Instance.Write(e.ExceptionObject.ToString());
			});

			//	初始化更新上下文
			UpdateContext.Instance.AppCode = APP_CODE;

			//	检查更新
			UpdateContext.Instance.UpdateView();

			//	初始化授权上下文
			LicenseContext.Instance.AppCode = "102";

			//	授权
			res = LicenseContext.Instance.LicenseView(2);
			// A failed license check ends Main before Application.Run, so no form opens.
			if (!res)
				return;

			//	启动应用程序
			Application.Run(new Form1());
		}
	}
}

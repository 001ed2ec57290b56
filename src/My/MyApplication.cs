using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using Microsoft.VisualBasic.ApplicationServices;

namespace 显示文件夹文件.My
{
	[GeneratedCode("MyTemplate", "10.0.0.0")]
	internal class MyApplication : WindowsFormsApplicationBase
	{
		[DebuggerStepThrough]
		public MyApplication()
		{
			this.SaveMySettingsOnExit = true;
			this.ShutdownStyle = ShutdownMode.AfterMainFormCloses;
		}

		[DebuggerStepThrough]
		protected override void OnCreateMainForm()
		{
			this.MainForm = new Form1();
		}

		[STAThread, DebuggerHidden]
		internal static void Main(string[] args)
		{
			// MySettings adds its save handler to Shutdown the first time Default is read.
			MySettings settings = MySettingsProperty.Settings;
			MyProject.Application.Run(args);
		}
	}
}

/*
 * Lazily creates one MyApplication and one MyComputer on first read and returns the cached
 * instance afterwards, so every caller shares the same objects. MySettingsProperty forwards to
 * MySettings.Default. Main runs the instance from Application, and any handlers attached to it
 * beforehand stay on that instance.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace 显示文件夹文件.My
{
	[HideModuleName, GeneratedCode("MyTemplate", "10.0.0.0"), DebuggerNonUserCode, StandardModule]
	internal sealed class MyProject
	{
		private static MyComputer computer;

		private static MyApplication application;

		internal static MyComputer Computer
		{
			get
			{
				if (object.ReferenceEquals(computer, null))
					computer = new MyComputer();
				return computer;
			}
		}

		internal static MyApplication Application
		{
			get
			{
				// Only the first read constructs, so a Shutdown handler added before Main runs
				// stays on the object that Run uses.
				if (object.ReferenceEquals(application, null))
					application = new MyApplication();
				return application;
			}
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never), GeneratedCode("MyTemplate", "10.0.0.0")]
	internal class MyComputer : Microsoft.VisualBasic.Devices.Computer
	{
	}

	[HideModuleName, GeneratedCode("MyTemplate", "10.0.0.0"), DebuggerNonUserCode, StandardModule]
	internal sealed class MySettingsProperty
	{
		internal static MySettings Settings
		{
			get { return MySettings.Default; }
		}
	}
}

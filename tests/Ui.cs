using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The forms share one message loop per thread and one ITUNES_LIBRARY, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace iTunes.Tests
{
	/// <summary>
	/// Test helpers: a library file for the iTunes stand-in, a message pump, and the forms' private
	/// designer fields and handlers.
	/// </summary>
	static class Ui
	{
		public static void Library(params string[] tracks)
		{
			string path = Path.GetTempFileName();
			File.WriteAllLines(path, tracks);
			Environment.SetEnvironmentVariable("ITUNES_LIBRARY", path);
		}

		public static bool Pump(Func<bool> until, int milliseconds = 5000)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while(!until() && DateTime.Now < end)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(5);
			}
			return until();
		}

		public static T Get<T>(object form, string name)
		{
			return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
		}

		public static void Call(object form, string name)
		{
			form.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
		}

		public static void Click(object form, string name)
		{
			Get<MenuItem>(form, name).PerformClick();
		}

		/// <summary>
		/// Runs the form's message loop until its menu item ends it; false when it is still running
		/// after five seconds.
		/// </summary>
		public static bool RunUntilClicked(Form form, string menuItem, bool withForm)
		{
			bool ended = true;
			Timer click = new Timer();
			click.Interval = 200;
			click.Tick += delegate { click.Stop(); Click(form, menuItem); };
			Timer limit = new Timer();
			limit.Interval = 5000;
			limit.Tick += delegate { limit.Stop(); ended = false; Application.ExitThread(); };
			click.Start();
			limit.Start();
			if(withForm)
				Application.Run(form);
			else
				Application.Run();
			click.Stop();
			limit.Stop();
			return ended;
		}

		/// <summary>
		/// Takes down the tray icon before disposing, as the programs' Exit does.
		/// </summary>
		public static void Close(Form form)
		{
			Get<NotifyIcon>(form, "notifyiTunes").Visible = false;
			form.Dispose();
		}
	}
}

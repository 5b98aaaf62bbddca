using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace iTunes.Tests
{
	public class NotifierTests
	{
		const string Track = "Test Song\tTest Artist\tTest Album\t300";

		static string[] Texts(Menu menu)
		{
			return menu.MenuItems.Cast<MenuItem>().Select(item => item.Text).ToArray();
		}

		static string[] Labels(Form window)
		{
			return new string[] { Ui.Get<Label>(window, "lblTrackName").Text, Ui.Get<Label>(window, "lblTrackArtist").Text, Ui.Get<Label>(window, "lblTrackAlbum").Text };
		}

		/// <summary>
		/// The field name is built from the submenu and the item, so Style and Fade give
		/// menuItem_Animation_Style_Fade.
		/// </summary>
		static bool[] Checks(Form window, string menu, params string[] items)
		{
			return items.Select(item => Ui.Get<MenuItem>(window, "menuItem_Animation_" + menu + "_" + item).Checked).ToArray();
		}

		/// <summary>
		/// This is the pop-up's top-left once it is fully shown: the working area's bottom-right
		/// corner less the 292 by 86 size that the Fade and None checks assert.
		/// </summary>
		static Point Corner()
		{
			Rectangle area = SystemInformation.WorkingArea;
			return new Point(area.Right - 292, area.Bottom - 86);
		}

		[Fact]
		public void StartShowsOnlyTheTrayIconAndItsMenu()
		{
			Ui.Library();
			trackNotifyWindow window = new trackNotifyWindow();
			NotifyIcon icon = Ui.Get<NotifyIcon>(window, "notifyiTunes");
			Assert.True(icon.Visible);
			Assert.Equal("iTunes Notifier", icon.Text);
			Assert.Equal(new string[] { "Animation", "Tell Me Again...", "About...", "-", "Exit" }, Texts(icon.ContextMenu));
			Assert.Equal(new string[] { "Style", "Speed" }, Texts(icon.ContextMenu.MenuItems[0]));
			Assert.Equal(new string[] { "Fade", "Slide", "None" }, Texts(icon.ContextMenu.MenuItems[0].MenuItems[0]));
			Assert.Equal(new string[] { "Slow", "Normal", "Fast" }, Texts(icon.ContextMenu.MenuItems[0].MenuItems[1]));
			// With an empty library no track ever starts, so the window must stay hidden for the
			// whole second.
			Assert.False(Ui.Pump(() => window.Visible, 1000));
			Ui.Close(window);
		}

		[Fact]
		public void StartingTrackSlidesUpAtTheCornerAndHidesAfterTenSeconds()
		{
			Ui.Library(Track);
			trackNotifyWindow window = new trackNotifyWindow();
			Assert.True(Ui.Pump(() => window.Visible));
			Stopwatch shown = Stopwatch.StartNew();
			Assert.Equal(new string[] { "Test Song", "Test Artist", "Test Album" }, Labels(window));
			// Only the height is animated: Mono widens the window by its own font scaling when first shown.
			Assert.True(Ui.Pump(() => window.Location == Corner() && window.Height == 86));
			// The pop-up must hide no sooner than displayTimer's 10000 ms interval and within 15 s
			// of appearing.
			Assert.True(Ui.Pump(() => !window.Visible, 15000));
			Assert.InRange(shown.ElapsedMilliseconds, 10000, 15000);
			Ui.Close(window);
		}

		[Fact]
		public void TellMeAgainShowsTheCurrentTrackOrNothing()
		{
			Ui.Library(Track);
			trackNotifyWindow window = new trackNotifyWindow();
			Assert.True(Ui.Pump(() => window.Visible));
			// Hiding the window and blanking a label makes Tell Me prove that it refills the
			// labels from the current track rather than reshowing stale text.
			window.Visible = false;
			Ui.Get<Label>(window, "lblTrackName").Text = "";
			Ui.Click(window, "menuItem_TellMe");
			Assert.True(window.Visible);
			Assert.Equal(new string[] { "Test Song", "Test Artist", "Test Album" }, Labels(window));
			Ui.Close(window);

			// With no track current, Tell Me leaves the window hidden and the labels empty.
			Ui.Library();
			window = new trackNotifyWindow();
			Ui.Click(window, "menuItem_TellMe");
			Assert.False(window.Visible);
			Assert.Equal(new string[] { "", "", "" }, Labels(window));
			Ui.Close(window);
		}

		[Fact]
		public void AboutShowsVersionAndCopyright()
		{
			Ui.Library();
			trackNotifyWindow window = new trackNotifyWindow();
			Ui.Click(window, "menuItem_About");
			Assert.True(window.Visible);
			Assert.Equal(new string[] { "iTunes Notifier v1.0.0", "Copyright 2005 Jordan Sample", "All Rights Reserved." }, Labels(window));
			Ui.Close(window);
		}

		[Fact]
		public void StyleMenuChecksOneStyleAndTheNextShowUsesIt()
		{
			Ui.Library();
			trackNotifyWindow window = new trackNotifyWindow();
			Rectangle area = SystemInformation.WorkingArea;

			// Slide, checked at start: starts under the working area with no height, then rises.
			Assert.Equal(new bool[] { false, true, false }, Checks(window, "Style", "Fade", "Slide", "None"));
			Ui.Click(window, "menuItem_About");
			Assert.Equal(new Point(area.Right - 292, area.Bottom), window.Location);
			// Mono keeps a window at least 2 px high.
			Assert.InRange(window.Height, 0, 2);
			Assert.True(Ui.Pump(() => window.Location == Corner() && window.Height == 86));
			// A taskbar at the top has no slide: the pop-up shows at full height.
			FieldInfo tbLocation = typeof(trackNotifyWindow).GetField("tbLocation", BindingFlags.Instance | BindingFlags.NonPublic);
			tbLocation.SetValue(window, Enum.Parse(tbLocation.FieldType, "Top"));
			typeof(trackNotifyWindow).GetMethod("setSize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, null);
			Assert.Equal(86, window.Height);

			Ui.Click(window, "menuItem_Animation_Style_Fade");
			Assert.Equal(new bool[] { true, false, false }, Checks(window, "Style", "Fade", "Slide", "None"));
			Ui.Click(window, "menuItem_About");
			// Fade starts transparent at full size in the corner, then rises to 0.8 opacity and
			// stops there, as the half-second check confirms.
			Assert.Equal(0, window.Opacity);
			Assert.Equal(Corner(), window.Location);
			Assert.Equal(new Size(292, 86), window.Size);
			Assert.True(Ui.Pump(() => window.Opacity == 0.8));
			Assert.False(Ui.Pump(() => window.Opacity > 0.8, 500));

			Ui.Click(window, "menuItem_Animation_Style_None");
			Assert.Equal(new bool[] { false, false, true }, Checks(window, "Style", "Fade", "Slide", "None"));
			Ui.Click(window, "menuItem_About");
			// None shows at once at 0.8 opacity, full size, in the corner.
			Assert.Equal(0.8, window.Opacity);
			Assert.Equal(Corner(), window.Location);
			Assert.Equal(new Size(292, 86), window.Size);
			Ui.Close(window);
		}

		[Fact]
		public void SpeedMenuChecksOneSpeedAndTheNextShowUsesItsInterval()
		{
			Ui.Library();
			trackNotifyWindow window = new trackNotifyWindow();
			Timer animateTimer = Ui.Get<Timer>(window, "animateTimer");

			// Normal, checked at start: a bottom slide steps every 5 ms times 2.
			Assert.Equal(new bool[] { false, true, false }, Checks(window, "Speed", "Slow", "Normal", "Fast"));
			Ui.Click(window, "menuItem_About");
			// Intervals are a base times a speed factor: Normal gives 5 × 2 = 10, Slow gives 5 × 4
			// = 20 and Fast gives 5 × 1 = 5.
			Assert.Equal(10, animateTimer.Interval);

			Ui.Click(window, "menuItem_Animation_Speed_Slow");
			Assert.Equal(new bool[] { true, false, false }, Checks(window, "Speed", "Slow", "Normal", "Fast"));
			Ui.Click(window, "menuItem_About");
			Assert.Equal(20, animateTimer.Interval);

			Ui.Click(window, "menuItem_Animation_Speed_Fast");
			Assert.Equal(new bool[] { false, false, true }, Checks(window, "Speed", "Slow", "Normal", "Fast"));
			Ui.Click(window, "menuItem_About");
			Assert.Equal(5, animateTimer.Interval);

			// Fade and None step every 100 ms times the factor.
			Ui.Click(window, "menuItem_Animation_Style_Fade");
			Ui.Click(window, "menuItem_About");
			// Speed is still Fast from above, so Fade gives 100 × 1 = 100, and Slow with None then
			// gives 100 × 4 = 400.
			Assert.Equal(100, animateTimer.Interval);
			Ui.Click(window, "menuItem_Animation_Speed_Slow");
			Ui.Click(window, "menuItem_Animation_Style_None");
			Ui.Click(window, "menuItem_About");
			Assert.Equal(400, animateTimer.Interval);
			Ui.Close(window);
		}

		[Fact]
		public void DisplayTimerHidesFadeAndNoneToo()
		{
			Ui.Library();
			trackNotifyWindow window = new trackNotifyWindow();
			Assert.Equal(10000, Ui.Get<Timer>(window, "displayTimer").Interval);
			foreach(string style in new string[] { "menuItem_Animation_Style_Fade", "menuItem_Animation_Style_None" })
			{
				Ui.Click(window, style);
				Ui.Click(window, "menuItem_About");
				// The tick handler is called directly instead of waiting ten seconds, to check
				// that each non-slide style also hides.
				Ui.Call(window, "displayTimer_Tick");
				Assert.True(Ui.Pump(() => !window.Visible));
			}
			Ui.Close(window);
		}

		[Fact]
		public void ExitEndsTheProgram()
		{
			Ui.Library();
			trackNotifyWindow window = new trackNotifyWindow();
			// withForm is false because the window is hidden, so a bare message loop runs and Exit
			// must end it within five seconds.
			Assert.True(Ui.RunUntilClicked(window, "menuItem_Exit", false));
			// Exit also takes down the tray icon.
			Assert.False(Ui.Get<NotifyIcon>(window, "notifyiTunes").Visible);
			window.Dispose();
		}
	}
}

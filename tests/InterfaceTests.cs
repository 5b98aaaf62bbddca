using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace iTunes.Tests
{
	public class InterfaceTests
	{
		static interfaceForm Start(params string[] tracks)
		{
			Ui.Library(tracks);
			interfaceForm form = new interfaceForm();
			form.Show();
			return form;
		}

		static string Playing(interfaceForm form)
		{
			// This is null before the first track starts and after playback has run off either end
			// of the library.
			iTunesLib.IITTrack track = Ui.Get<interfaceClass>(form, "iTunesInterface").currentTrack();
			return track == null ? null : track.Name;
		}

		static void Close(interfaceForm form)
		{
			foreach(Form frm in Application.OpenForms.Cast<Form>().Where(frm => frm.Text == "EVENT TEST").ToArray())
				frm.Dispose();
			Ui.Close(form);
		}

		[Fact]
		public void StartShowsWindowAndTrayIcon()
		{
			interfaceForm form = Start();
			Assert.True(form.Visible);
			Assert.Equal("iTunes Interface", form.Text);
			Assert.Equal(new string[] { "Prev", "Next", "Play" }, form.Controls.Cast<Control>().Select(control => control.Text).ToArray());
			NotifyIcon icon = Ui.Get<NotifyIcon>(form, "notifyiTunes");
			Assert.True(icon.Visible);
			Assert.Equal("Exit", icon.ContextMenu.MenuItems[0].Text);
			Close(form);
		}

		[Fact]
		public void PrevAndNextMoveThroughTheLibrary()
		{
			interfaceForm form = Start("One\ta\tb\t300", "Two\ta\tb\t300");
			Assert.True(Ui.Pump(() => Playing(form) == "One"));
			Ui.Get<Button>(form, "btnNext").PerformClick();
			Assert.Equal("Two", Playing(form));
			Ui.Get<Button>(form, "btnPrev").PerformClick();
			Assert.Equal("One", Playing(form));
			// Before the first track playback stops, without an error.
			Ui.Get<Button>(form, "btnPrev").PerformClick();
			Assert.Null(Playing(form));
			Close(form);
		}

		[Fact]
		public void PlayPausesITunes()
		{
			interfaceForm form = Start("One\ta\tb\t300");
			Assert.True(Ui.Pump(() => Playing(form) == "One"));
			TextWriter stdout = Console.Out;
			StringWriter printed = new StringWriter();
			Console.SetOut(printed);
			Ui.Get<Button>(form, "btnPlay").PerformClick();
			Console.SetOut(stdout);
			Assert.Equal("iTunes: paused", printed.ToString().Trim());
			Assert.Equal("One", Playing(form));
			Close(form);
		}

		[Fact]
		public void StartingTrackOpensEventTestWindow()
		{
			interfaceForm form = Start("One\ta\tb\t300");
			Assert.True(Ui.Pump(() => Application.OpenForms.Cast<Form>().Any(frm => frm.Text == "EVENT TEST" && frm.Visible)));
			Close(form);
		}

		[Fact]
		public void TrayExitEndsTheProgram()
		{
			Ui.Library();
			interfaceForm form = new interfaceForm();
			Assert.True(Ui.RunUntilClicked(form, "cmiExit", true));
			Assert.False(Ui.Get<NotifyIcon>(form, "notifyiTunes").Visible);
			form.Dispose();
		}
	}
}

// Stand-in for iTunes, which these machines lack: it replaces the iTunes COM interop (iTunesLib)
// with the type and member names of the real one, holding only what the project calls. Its library
// is the file named by ITUNES_LIBRARY, one track a line: name, artist, album and seconds,
// tab-separated. It prints one line on standard output for each change; that is its only screen.
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

// Marked compliant so the programs' CLS-compliant assembly can use these types without warnings.
[assembly: CLSCompliant(true)]

namespace iTunesLib
{
	public interface IITTrack
	{
		string Name { get; }
		string Artist { get; }
		string Album { get; }
	}

	public delegate void _IiTunesEvents_OnPlayerPlayEventEventHandler(object iTrack);

	public class iTunesAppClass
	{
		private ArrayList tracks = new ArrayList();
		private int trackIndex = -1;
		private IITTrack currentTrack;
		// Ticks on the thread that created it, through its message loop, as COM events reach an
		// STA program.
		private Timer playTimer = new Timer();

		public event _IiTunesEvents_OnPlayerPlayEventEventHandler OnPlayerPlayEvent;

		public iTunesAppClass()
		{
			string library = Environment.GetEnvironmentVariable("ITUNES_LIBRARY");
			if(library != null && File.Exists(library))
			{
				foreach(string line in File.ReadAllLines(library))
				{
					string[] fields = line.Split('\t');
					if(fields.Length == 4)
						tracks.Add(new Track(fields[0], fields[1], fields[2], int.Parse(fields[3])));
				}
			}
			playTimer.Tick += new EventHandler(this.playTimer_Tick);
			if(tracks.Count > 0)
			{
				// The first track starts soon after, never from this constructor.
				playTimer.Interval = 500;
				playTimer.Start();
			}
		}

		public IITTrack CurrentTrack
		{
			get { return currentTrack; }
		}

		public void Pause()
		{
			playTimer.Stop();
			Console.WriteLine("iTunes: paused");
		}

		public void PreviousTrack()
		{
			Play(trackIndex - 1);
		}

		public void NextTrack()
		{
			Play(trackIndex + 1);
		}

		private void playTimer_Tick(object sender, EventArgs e)
		{
			Play(trackIndex + 1);
		}

		private void Play(int index)
		{
			playTimer.Stop();
			if(index < 0 || index >= tracks.Count)
			{
				trackIndex = index < 0 ? -1 : tracks.Count;
				if(currentTrack != null)
					Console.WriteLine("iTunes: stopped");
				currentTrack = null;
				return;
			}
			trackIndex = index;
			Track track = (Track)tracks[index];
			currentTrack = track;
			Console.WriteLine("iTunes: playing " + track.Name + " - " + track.Artist + " - " + track.Album);
			playTimer.Interval = track.Seconds * 1000;
			playTimer.Start();
			if(OnPlayerPlayEvent != null)
				OnPlayerPlayEvent(track);
		}

		private class Track : IITTrack
		{
			private string name;
			private string artist;
			private string album;
			public int Seconds;

			public Track(string name, string artist, string album, int seconds)
			{
				this.name = name;
				this.artist = artist;
				this.album = album;
				this.Seconds = seconds;
			}

			public string Name { get { return name; } }
			public string Artist { get { return artist; } }
			public string Album { get { return album; } }
		}
	}
}

/*
 * Wraps the iTunes COM application object. The constructor creates it and subscribes to its play
 * event; each such event is passed on to this class's own OnPlayerPlayEvent subscribers, with the
 * track cast to IITTrack. The other methods forward to the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using iTunesLib;
namespace iTunes
{
	public class interfaceClass
	{
		private iTunesAppClass iTunesCOM; 
		private PlayerPlayEventHandler PlayerPlayEvent;

		public interfaceClass()
		{
			iTunesCOM = new iTunesAppClass();
			iTunesCOM.OnPlayerPlayEvent += new _IiTunesEvents_OnPlayerPlayEventEventHandler(this.PlayerPlayEvent_EventHandler);
		}
		
		public void play()
		{
			iTunesCOM.Pause();
		}

		public void prev()
		{
			iTunesCOM.PreviousTrack();
		}

		public void next()
		{
			iTunesCOM.NextTrack();
		}

		public IITTrack currentTrack()
		{
			return iTunesCOM.CurrentTrack;
		}
		public event PlayerPlayEventHandler OnPlayerPlayEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				PlayerPlayEvent += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				PlayerPlayEvent -= value;
			}
		}
		public void PlayerPlayEvent_EventHandler(object iTrack)
		{
			PlayerPlayEvent(this, new System.EventArgs(), (IITTrack)iTrack);
		}
	}
}

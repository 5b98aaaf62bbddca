/*
 * Shows a small borderless, topmost popup with the name, artist and album of each track iTunes
 * starts playing, plus a tray icon whose menu picks the animation, repeats the current track or
 * exits. Track events, Tell Me Again and About fill the three labels and call ShowNotification.
 * That method sets the direction to Showing, prepares location, size, opacity and interval, then
 * toggles Visible to start animateTimer and displayTimer. displayTimer later switches the
 * direction to Hiding, and animateTimer_Tick steps position, size or opacity each tick until a
 * hide ends with Visible false, which stops both timers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using iTunesLib;
[assembly: CLSCompliant(true)]
namespace iTunes
{
	/// <summary>
	/// Play-event signature that adds the started track as a third argument; interfaceClass raises
	/// it with the track iTunes reports.
	/// </summary>
	public delegate void PlayerPlayEventHandler(object sender, System.EventArgs e, IITTrack iTunesTrack);

	public class trackNotifyWindow : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblTrackName;
		private System.Windows.Forms.Label lblTrackArtist;
		private System.Windows.Forms.Label lblTrackAlbum;
		private System.Windows.Forms.NotifyIcon notifyiTunes;
		private System.Windows.Forms.ContextMenu notifyiTunesMenu;
		private System.Windows.Forms.Timer displayTimer;
		private System.Windows.Forms.Timer animateTimer;
		private System.Windows.Forms.MenuItem menuItem_Animation;
		private System.Windows.Forms.MenuItem menuItem_Exit;
		private interfaceClass iTunesInterface;
		/// <summary>
		/// Fade range: a show climbs to 0.8 in steps of 0.1, and a hide falls to 0 before the
		/// window is hidden.
		/// </summary>
		const double maxOpacity = 0.8;
		const double minOpacity = 0;
		private TaskBarLocation tbLocation;
		private AnimateStyle animateStyle;
		private AnimateDirection animateDirection;
		private AnimateSpeed animateSpeed;
		/// <summary>
		/// Slide start point, outside the working area for Bottom and Right and equal to
		/// finalLocation otherwise; a slide-hide ends when the window gets back to it.
		/// </summary>
		private Point initialLocation;
		private Point finalLocation;
		/// <summary>
		/// Full height; with finalWidth it is captured once so animations that shrink the window
		/// still know the target size.
		/// </summary>
		private int finalHeight;
		private MenuItem menuItem_Animation_Style_Fade;
		private MenuItem menuItem_Animation_Style_Slide;
		private MenuItem menuItem_Animation_Style;
		private MenuItem menuItem_Animation_Style_None;
		private MenuItem menuItem_Animation_Speed;
		private MenuItem menuItem_Animation_Speed_Slow;
		private MenuItem menuItem_Animation_Speed_Normal;
		private MenuItem menuItem_Animation_Speed_Fast;
		private MenuItem menuItem1;
		private MenuItem menuItem_TellMe;
		private MenuItem menuItem_About;
		private int finalWidth;

		public trackNotifyWindow()
		{
			InitializeComponent();
			// Read after InitializeComponent applied the 292 by 86 client size with no border,
			// before any animation changes it.
			finalWidth = Width;
			finalHeight = Height;
			// The designer checks Slide and Normal, so those are in use at start.
			animateStyle = AnimateStyle.Slide;
			animateSpeed = AnimateSpeed.Normal;
			iTunesInterface = new interfaceClass();
			iTunesInterface.OnPlayerPlayEvent += new PlayerPlayEventHandler(this.ShowTrackInfo);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(trackNotifyWindow));
			this.lblTrackName = new System.Windows.Forms.Label();
			this.lblTrackArtist = new System.Windows.Forms.Label();
			this.lblTrackAlbum = new System.Windows.Forms.Label();
			this.notifyiTunes = new System.Windows.Forms.NotifyIcon(this.components);
			this.notifyiTunesMenu = new System.Windows.Forms.ContextMenu();
			this.menuItem_Animation = new System.Windows.Forms.MenuItem();
			this.menuItem_Animation_Style = new System.Windows.Forms.MenuItem();
			this.menuItem_Animation_Style_Fade = new System.Windows.Forms.MenuItem();
			this.menuItem_Animation_Style_Slide = new System.Windows.Forms.MenuItem();
			this.menuItem_Animation_Style_None = new System.Windows.Forms.MenuItem();
			this.menuItem_Animation_Speed = new System.Windows.Forms.MenuItem();
			this.menuItem_Animation_Speed_Slow = new System.Windows.Forms.MenuItem();
			this.menuItem_Animation_Speed_Normal = new System.Windows.Forms.MenuItem();
			this.menuItem_Animation_Speed_Fast = new System.Windows.Forms.MenuItem();
			this.menuItem_TellMe = new System.Windows.Forms.MenuItem();
			this.menuItem_About = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem_Exit = new System.Windows.Forms.MenuItem();
			this.displayTimer = new System.Windows.Forms.Timer(this.components);
			this.animateTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// lblTrackName
			// 
			this.lblTrackName.Location = new System.Drawing.Point(8, 8);
			this.lblTrackName.Name = "lblTrackName";
			this.lblTrackName.Size = new System.Drawing.Size(280, 23);
			this.lblTrackName.TabIndex = 0;
			this.lblTrackName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblTrackArtist
			// 
			this.lblTrackArtist.Location = new System.Drawing.Point(8, 32);
			this.lblTrackArtist.Name = "lblTrackArtist";
			this.lblTrackArtist.Size = new System.Drawing.Size(280, 23);
			this.lblTrackArtist.TabIndex = 1;
			this.lblTrackArtist.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblTrackAlbum
			// 
			this.lblTrackAlbum.Location = new System.Drawing.Point(8, 56);
			this.lblTrackAlbum.Name = "lblTrackAlbum";
			this.lblTrackAlbum.Size = new System.Drawing.Size(280, 23);
			this.lblTrackAlbum.TabIndex = 2;
			this.lblTrackAlbum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// notifyiTunes
			// 
			this.notifyiTunes.ContextMenu = this.notifyiTunesMenu;
			this.notifyiTunes.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyiTunes.Icon")));
			this.notifyiTunes.Text = "iTunes Notifier";
			this.notifyiTunes.Visible = true;
			// 
			// notifyiTunesMenu
			// 
			this.notifyiTunesMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.menuItem_Animation,
																							 this.menuItem_TellMe,
																							 this.menuItem_About,
																							 this.menuItem1,
																							 this.menuItem_Exit});
			// 
			// menuItem_Animation
			// 
			this.menuItem_Animation.Index = 0;
			this.menuItem_Animation.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							   this.menuItem_Animation_Style,
																							   this.menuItem_Animation_Speed});
			this.menuItem_Animation.Text = "Animation";
			// 
			// menuItem_Animation_Style
			// 
			this.menuItem_Animation_Style.Index = 0;
			this.menuItem_Animation_Style.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									 this.menuItem_Animation_Style_Fade,
																									 this.menuItem_Animation_Style_Slide,
																									 this.menuItem_Animation_Style_None});
			this.menuItem_Animation_Style.Text = "Style";
			// 
			// menuItem_Animation_Style_Fade
			// 
			this.menuItem_Animation_Style_Fade.Index = 0;
			this.menuItem_Animation_Style_Fade.Text = "Fade";
			this.menuItem_Animation_Style_Fade.Click += new System.EventHandler(this.menuItem_Animation_Style_Fade_Click);
			// 
			// menuItem_Animation_Style_Slide
			// 
			this.menuItem_Animation_Style_Slide.Checked = true;
			this.menuItem_Animation_Style_Slide.Index = 1;
			this.menuItem_Animation_Style_Slide.Text = "Slide";
			this.menuItem_Animation_Style_Slide.Click += new System.EventHandler(this.menuItem_Animation_Style_Slide_Click);
			// 
			// menuItem_Animation_Style_None
			// 
			this.menuItem_Animation_Style_None.Index = 2;
			this.menuItem_Animation_Style_None.Text = "None";
			this.menuItem_Animation_Style_None.Click += new System.EventHandler(this.menuItem_Animation_Style_None_Click);
			// 
			// menuItem_Animation_Speed
			// 
			this.menuItem_Animation_Speed.Index = 1;
			this.menuItem_Animation_Speed.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									 this.menuItem_Animation_Speed_Slow,
																									 this.menuItem_Animation_Speed_Normal,
																									 this.menuItem_Animation_Speed_Fast});
			this.menuItem_Animation_Speed.Text = "Speed";
			// 
			// menuItem_Animation_Speed_Slow
			// 
			this.menuItem_Animation_Speed_Slow.Index = 0;
			this.menuItem_Animation_Speed_Slow.Text = "Slow";
			this.menuItem_Animation_Speed_Slow.Click += new System.EventHandler(this.menuItem_Animation_Speed_Slow_Click);
			// 
			// menuItem_Animation_Speed_Normal
			// 
			this.menuItem_Animation_Speed_Normal.Checked = true;
			this.menuItem_Animation_Speed_Normal.Index = 1;
			this.menuItem_Animation_Speed_Normal.Text = "Normal";
			this.menuItem_Animation_Speed_Normal.Click += new System.EventHandler(this.menuItem_Animation_Speed_Normal_Click);
			// 
			// menuItem_Animation_Speed_Fast
			// 
			this.menuItem_Animation_Speed_Fast.Index = 2;
			this.menuItem_Animation_Speed_Fast.Text = "Fast";
			this.menuItem_Animation_Speed_Fast.Click += new System.EventHandler(this.menuItem_Animation_Speed_Fast_Click);
			// 
			// menuItem_TellMe
			// 
			this.menuItem_TellMe.Index = 1;
			this.menuItem_TellMe.Text = "Tell Me Again...";
			this.menuItem_TellMe.Click += new System.EventHandler(this.menuItem_TellMe_Click);
			// 
			// menuItem_About
			// 
			this.menuItem_About.Index = 2;
			this.menuItem_About.Text = "About...";
			this.menuItem_About.Click += new System.EventHandler(this.menuItem_About_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 3;
			this.menuItem1.Text = "-";
			// 
			// menuItem_Exit
			// 
			this.menuItem_Exit.Index = 4;
			this.menuItem_Exit.Text = "Exit";
			this.menuItem_Exit.Click += new System.EventHandler(this.notifyiTunesMenu_Exit_Click);
			// 
			// displayTimer
			// 
			this.displayTimer.Interval = 10000;
			this.displayTimer.Tick += new System.EventHandler(this.displayTimer_Tick);
			// 
			// animateTimer
			// 
			this.animateTimer.Tick += new System.EventHandler(this.animateTimer_Tick);
			// 
			// trackNotifyWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 86);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblTrackAlbum,
																		  this.lblTrackArtist,
																		  this.lblTrackName});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "trackNotifyWindow";
			this.Opacity = 0.8;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "trackNotifyWindow";
			this.TopMost = true;
			this.VisibleChanged += new System.EventHandler(this.trackNotifyWindow_VisibleChanged);
			this.ResumeLayout(false);

		}
		#endregion

		#region Program Entry Point & Initialization
		[STAThread]
		static void Main()
		{
			// The form is created but not shown; Application.Run without a form keeps the message
			// loop going for the tray icon and timers until Application.Exit is called from the
			// menu.
			try
			{
				new trackNotifyWindow();
				
				Application.Run();
			}
			catch(Exception ex)
			{
				// An exception leaving construction, including creating interfaceClass, or the
				// message loop is reported in a message box, and Main then returns.
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Infers the taskbar edge from where the working area sits: starting at 0,0 across the
		/// whole virtual screen width means Bottom, starting lower means Top, starting further
		/// right means Left, and anything else is Right. For example, a 1280 by 1024 screen with a
		/// 30 pixel bottom taskbar gives a working area of 0,0,1280,994, which is Bottom.
		/// </summary>
		private TaskBarLocation getTaskBarLocation()
		{
			Rectangle rectWorkingArea = SystemInformation.WorkingArea;
			if(rectWorkingArea.Top == 0 && rectWorkingArea.Left == 0)
				if(rectWorkingArea.Width == SystemInformation.VirtualScreen.Width)	
					return TaskBarLocation.Bottom;
			if(rectWorkingArea.Left == 0 && rectWorkingArea.Top != 0)
				return TaskBarLocation.Top;
			if(rectWorkingArea.Left != 0 && rectWorkingArea.Top == 0)
				return TaskBarLocation.Left;
			return TaskBarLocation.Right;
		}

		/// <summary>
		/// For a Slide show the window starts at zero size along its travel axis and grows each
		/// tick; hiding starts at full size. Other styles, and Top, which has no slide yet, always
		/// use the full size.
		/// </summary>
		private void setSize()
		{
			if(animateStyle == AnimateStyle.Slide)
			{
				//Slide Dimension(W:H), do not compact.
				if(animateDirection == AnimateDirection.Hiding)
				{
					Width = finalWidth;
					Height = finalHeight;
				}
				else
				{
					switch(tbLocation)
					{
						// Zero height, because the Bottom slide reveals the window by raising its
						// top edge one pixel per tick.
						case TaskBarLocation.Bottom:
							Width = finalWidth;
							Height = 0;
							break;
						case TaskBarLocation.Top:
							Width = finalWidth;
							Height = finalHeight; 
							break;
						// Left and Right start at zero width; Right widens while moving left, Left
						// widens in place.
						case TaskBarLocation.Left:
							Width = 0;
							Height = finalHeight;
							break;
						case TaskBarLocation.Right:
							Width = 0;
							Height = finalHeight;
							break;
					}
				}
			}
			else
			{
				//Non-Slide Dimension(W:H)
				Height = finalHeight;
				Width = finalWidth;
			}
		}

		/// <summary>
		/// Recomputes the taskbar edge on every show, so a moved taskbar is picked up, then fills
		/// both locations and places the window. It must run first in ShowNotification, because
		/// setSize and setSpeed read tbLocation.
		/// </summary>
		private void setLocation()
		{
			tbLocation = getTaskBarLocation();
			Rectangle rectWorkingArea = SystemInformation.WorkingArea;
			
			//Initial/Final Location
			switch(tbLocation)
			{
				case TaskBarLocation.Bottom:
					// With the working area 0,0,1280,994 and a 292 by 86 window, finalLocation is
					// 988,908 and a slide starts at 988,994, on the working area's bottom edge.
					finalLocation.X = rectWorkingArea.Right - finalWidth;
					finalLocation.Y = rectWorkingArea.Bottom - finalHeight;
					initialLocation = finalLocation;
					
					//If animation is slide, initial location is off screen
					//below working area
					switch(animateStyle)
					{
						case AnimateStyle.Slide:
							initialLocation.X = rectWorkingArea.Right - finalWidth;
							initialLocation.Y = rectWorkingArea.Bottom;
							break;
						default:
							break;
					}
					break;
				
				
				
				case TaskBarLocation.Top:
					finalLocation.X = rectWorkingArea.Right - finalWidth;
					finalLocation.Y = rectWorkingArea.Top;
					
					//No detail for sliding, prototype
					initialLocation = finalLocation;
					break;
				
				
				
				case TaskBarLocation.Left:
					finalLocation.X = rectWorkingArea.Left;
					finalLocation.Y = rectWorkingArea.Bottom - finalHeight;
					
					//No detail for sliding, prototype
					initialLocation = finalLocation;
					break;
				
				
				
				case TaskBarLocation.Right:
					finalLocation.X = rectWorkingArea.Right - finalWidth;
					finalLocation.Y = rectWorkingArea.Bottom - finalHeight;
					initialLocation = finalLocation;
					
					//If animation is slide, initial location is off screen
					//to the right of the working area
					switch(animateStyle)
					{
						case AnimateStyle.Slide:
							// The left edge starts on the working area's right edge, and with zero
							// width from setSize nothing shows at first.
							initialLocation.X = rectWorkingArea.Right;
							initialLocation.Y = rectWorkingArea.Bottom - finalHeight;
							break;
						default:
							break;
					}
					break;
			}
		
			//Final Location Check
			if(animateDirection == AnimateDirection.Showing)
				Location = initialLocation;
			else
				Location = finalLocation;
		}

		/// <summary>
		/// Fade shows start fully transparent and are raised tick by tick; Slide and None appear at
		/// once at 0.8.
		/// </summary>
		private void setOpacity()
		{
			switch(animateStyle)
			{
				case AnimateStyle.Fade:
					Opacity = minOpacity;
					break;
				case AnimateStyle.Slide:
					Opacity = maxOpacity;
					break;
				case AnimateStyle.None:
					Opacity = maxOpacity;
					break;
			}
		}

		/// <summary>
		/// Interval in milliseconds is a base times speedFactor (4 for Slow, 2 for Normal, 1 for
		/// Fast): base 100 for Fade and None, 5 for a Bottom or Top slide, 1 for a Left or Right
		/// slide. Example: Normal Fade ticks every 200 ms, so about 8 steps to 0.8 take about 1.6
		/// s; a Normal Bottom slide ticks every 10 ms over 86 one-pixel steps.
		/// </summary>
		private void setSpeed()
		{
			int speedFactor = 1;
			switch(animateSpeed)
			{
				case AnimateSpeed.Slow:
					speedFactor = 4;
					break;
				case AnimateSpeed.Normal:
					speedFactor = 2;
					break;
				case AnimateSpeed.Fast:
					speedFactor = 1;
					break;
			}
			switch(animateStyle)
			{
				case AnimateStyle.Fade:
					animateTimer.Interval = 100 * speedFactor;
					break;
				case AnimateStyle.Slide:
					if((tbLocation == TaskBarLocation.Bottom) || (tbLocation == TaskBarLocation.Top))
						animateTimer.Interval = (5 * speedFactor);
					else
						animateTimer.Interval = (1 * speedFactor);
					break;
				case AnimateStyle.None:
					animateTimer.Interval = (100 * speedFactor);
					break;
			}
		}

		private void ShowAbout()
		{
			lblTrackName.Text = "iTunes Notifier v" + Application.ProductVersion;
			lblTrackArtist.Text = "Copyright 2005 Jordan Sample";
			lblTrackAlbum.Text = "All Rights Reserved.";

			ShowNotification();
		}

		/// <summary>
		/// Used by Tell Me Again; a null track makes reading Name throw, and the catch then skips
		/// the notification without a message.
		/// </summary>
		private void ShowNotification(IITTrack iTunesTrack)
		{
			try
			{
				lblTrackName.Text = iTunesTrack.Name;
				lblTrackArtist.Text = iTunesTrack.Artist;
				lblTrackAlbum.Text = iTunesTrack.Album;
				
				ShowNotification();
			}
			catch(NullReferenceException)
			{
				//do nothing
			}
		}

		private void ShowNotification()
		{
			animateDirection = AnimateDirection.Showing;
			setLocation();
			setSize();
			setOpacity();
			setSpeed();
			// When already visible, the two assignments raise VisibleChanged twice, stopping and
			// restarting both timers so displayTimer's 10 s countdown starts over for the new
			// track; when hidden, only the second assignment changes anything.
			Visible = false;
			Visible = true;
		}

		/// <summary>
		/// Only flips the direction; animateTimer_Tick does the hiding on its following ticks and
		/// ends with Visible false.
		/// </summary>
		private void HideNotification()
		{
			animateDirection = AnimateDirection.Hiding;
		}

		private void ShowTrackInfo(object sender, System.EventArgs e, IITTrack iTunesTrack)
		{
			lblTrackName.Text = iTunesTrack.Name;
			lblTrackArtist.Text = iTunesTrack.Artist;
			lblTrackAlbum.Text = iTunesTrack.Album;
			ShowNotification();
		}

		#endregion	
	
		#region Event Triggers

		/// <summary>
		/// Both timers run exactly while the window is visible, so setting Visible false at the end
		/// of any hide also stops the animation and the countdown.
		/// </summary>
		private void trackNotifyWindow_VisibleChanged(object sender, EventArgs e)
		{
			if(Visible)
			{
				animateTimer.Start();
				displayTimer.Start();
			}
			else
			{
				animateTimer.Stop();
				displayTimer.Stop();
			}
		}

		/// <summary>
		/// Fires 10000 ms after the window became visible; only a showing window is switched to
		/// hiding, so later ticks during a long hide change nothing.
		/// </summary>
		private void displayTimer_Tick(object sender, EventArgs e)
		{
			if(animateDirection == AnimateDirection.Showing)
			{
				HideNotification();
			}
		}

        /// <summary>
        /// Each tick takes one step toward the target ShowNotification set up: Fade changes opacity
        /// by 0.1, Bottom slides move 1 pixel and Right slides 2 pixels while resizing, Left slides
        /// change width by 2 in place, and None hides at once when Hiding. Once a show reaches its
        /// target, the timer keeps ticking idle until displayTimer switches to Hiding.
        /// </summary>
        private void animateTimer_Tick(object sender, EventArgs e)
		{
			switch(animateStyle)
			{
				case AnimateStyle.Fade:
					if(animateDirection == AnimateDirection.Hiding)
					{
						if(Opacity > minOpacity)
						{
							Opacity -= .1;
						}
						else
						{
							Visible = false;
						}
					}
					else if (animateDirection == AnimateDirection.Showing)
					{
						if(Opacity < maxOpacity)
						{
							Opacity = Math.Min(Opacity + .1, maxOpacity);
						}
					}
					break;
				case AnimateStyle.Slide:
					//Taskbar is at bottom of screen
					if(tbLocation == TaskBarLocation.Bottom)
					{
						if(animateDirection == AnimateDirection.Hiding)
						{
							//Taskbar at bottom, moves up to working area border
							//then hides height to give illusion of disappearing
							if(Location.Y < initialLocation.Y)
							{
								Point newLocation = Location;
								newLocation.Y = newLocation.Y + 1;
								Location = newLocation;
								// Height tracks the distance from finalLocation so the bottom edge
								// stays on the working area border: at Y 950 with finalLocation.Y
								// 908 the height is 86 - 42 = 44.
								Height = finalHeight - (Location.Y - finalLocation.Y);
							}
							else
							{
								Visible = false;
							}
						}
						else if (animateDirection == AnimateDirection.Showing)
						{
							//Taskbar at bottom, move down to window desired location in working area
							//height grows in phase with Y movement
							if(Location.Y > finalLocation.Y)
							{
								Point newLocation = Location;
								newLocation.Y = newLocation.Y - 1;
								Location = newLocation;
								// From a start at 994, one tick gives Y 993 and height 86 - 85 =
								// 1; after 86 ticks Y reaches 908 and the height is 86.
								Height = finalHeight - (Location.Y - finalLocation.Y);
							}
						}
					}
					
					//No detail for sliding, prototype
					//Taskbar is at top of screen
					if (tbLocation == TaskBarLocation.Top)
					{
						if(animateDirection == AnimateDirection.Hiding)
						{
							// initialLocation.Y is the working area's top here; when the height is
							// not below it, the window hides on this tick.
							if(Height < initialLocation.Y)
							{
								Height = finalHeight - (Location.Y - finalLocation.Y);
							}
							else
							{
								Visible = false;
							}
						}
						else if (animateDirection == AnimateDirection.Showing)
						{
							if(Location.Y > finalLocation.Y)
							{
								Height = finalHeight - (Location.Y - finalLocation.Y);
							}
						}
					}

					//No detail for sliding, prototype	
					//Taskbar is on the left side of the screen
					if(tbLocation == TaskBarLocation.Left)
					{
						if(animateDirection == AnimateDirection.Hiding)
						{
							if(Width > 0)
							{
								Width -= 2;
							}
							else
							{
								Visible = false;
							}
						}
						else if (animateDirection == AnimateDirection.Showing)
						{
							if(Width < finalWidth)
							{
								Width += 2;
							}
						}
					}
					
					//Taskbar is at right of screen
					if(tbLocation == TaskBarLocation.Right)
					{
						if(animateDirection == AnimateDirection.Hiding)
						{
							//Taskbar at right, moves right then
							//hides width to give illusion of disappearing
							if(Location.X < initialLocation.X)
							{
								Point newLocation = Location;
								newLocation.X = newLocation.X + 2;
								Location = newLocation;
								// Width shrinks by the distance moved, so the right edge stays on
								// the working area's right edge; a 292 pixel window leaves after
								// 146 two-pixel steps.
								Width = finalWidth - (Location.X - finalLocation.X);
							}
							else
							{
								Visible = false;
							}
						}
						else if (animateDirection == AnimateDirection.Showing)
						{
							//Taskbar at right, move left to window desired location in working area
							//width grows in phase with X movement
							if(Location.X > finalLocation.X)
							{
								Point newLocation = Location;
								newLocation.X = newLocation.X - 2;
								Location = newLocation;
								// Each tick moves left 2 and widens 2, reaching full width after
								// finalWidth / 2 ticks, 146 for a 292 pixel window.
								Width = finalWidth - (Location.X - finalLocation.X);
							}
						}
					}
					break;
				case AnimateStyle.None:
					// The first tick after displayTimer switches to Hiding hides the window.
					if(animateDirection == AnimateDirection.Hiding)
					{
						Visible = false;
					}
					break;
			}
		}

		private void notifyiTunesMenu_Exit_Click(object sender, System.EventArgs e)
		{
			// A tray icon still up when the program ends makes its finalizer fail under Mono.
			this.notifyiTunes.Visible = false;
			Application.Exit();
		}

		/// <summary>
		/// The check marks keep the three Style items exclusive. Location, size, opacity and
		/// interval are only recomputed by the next ShowNotification, while animateTimer_Tick reads
		/// animateStyle on every tick.
		/// </summary>
		private void menuItem_Animation_Style_Fade_Click(object sender, System.EventArgs e)
		{
			this.menuItem_Animation_Style_Fade.Checked = true;
			this.menuItem_Animation_Style_Slide.Checked = false;
			this.menuItem_Animation_Style_None.Checked = false;
			animateStyle = AnimateStyle.Fade;
		}

		private void menuItem_Animation_Style_Slide_Click(object sender, System.EventArgs e)
		{
			this.menuItem_Animation_Style_Fade.Checked = false;
			this.menuItem_Animation_Style_Slide.Checked = true;
			this.menuItem_Animation_Style_None.Checked = false;
			animateStyle = AnimateStyle.Slide;
		}

		private void menuItem_Animation_Style_None_Click(object sender, System.EventArgs e)
		{
			this.menuItem_Animation_Style_Fade.Checked = false;
			this.menuItem_Animation_Style_Slide.Checked = false;
			this.menuItem_Animation_Style_None.Checked = true;
			animateStyle = AnimateStyle.None;
		}

		/// <summary>
		/// Speed is read only by setSpeed, so a new choice applies from the next notification.
		/// </summary>
		private void menuItem_Animation_Speed_Slow_Click(object sender, System.EventArgs e)
		{
			this.menuItem_Animation_Speed_Slow.Checked = true;
			this.menuItem_Animation_Speed_Normal.Checked = false;
			this.menuItem_Animation_Speed_Fast.Checked = false;
			animateSpeed = AnimateSpeed.Slow; 
		}

		private void menuItem_Animation_Speed_Normal_Click(object sender, System.EventArgs e)
		{
			this.menuItem_Animation_Speed_Slow.Checked = false;
			this.menuItem_Animation_Speed_Normal.Checked = true;
			this.menuItem_Animation_Speed_Fast.Checked = false;
			animateSpeed = AnimateSpeed.Normal;
		}

		private void menuItem_Animation_Speed_Fast_Click(object sender, System.EventArgs e)
		{
			this.menuItem_Animation_Speed_Slow.Checked = false;
			this.menuItem_Animation_Speed_Normal.Checked = false;
			this.menuItem_Animation_Speed_Fast.Checked = true;
			animateSpeed = AnimateSpeed.Fast;
		}

		/// <summary>
		/// Asks iTunes for the current track through interfaceClass and shows it as if it had just
		/// started.
		/// </summary>
		private void menuItem_TellMe_Click(object sender, System.EventArgs e)
		{
			ShowNotification(iTunesInterface.currentTrack());
		}

		private void menuItem_About_Click(object sender, System.EventArgs e)
		{
			ShowAbout();
		}

		#endregion	
	
		private enum TaskBarLocation
		{
			Top,
			Left,
			Bottom,
			Right
		}

		private enum AnimateStyle
		{
			Fade,
			Slide,
			None
		}

		private enum AnimateSpeed
		{
			Slow,
			Normal,
			Fast
		}

		/// <summary>
		/// ShowNotification sets Showing, HideNotification sets Hiding; animateTimer_Tick steps
		/// toward the matching end state.
		/// </summary>
		private enum AnimateDirection
		{
			Showing,
			Hiding
		}
	}
}

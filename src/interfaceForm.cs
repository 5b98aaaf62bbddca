/*
 * A small standalone window whose Prev, Play and Next buttons call the matching interfaceClass
 * methods, plus a tray icon whose only menu item exits. Like the notifier, it creates its own
 * interfaceClass and listens for play events, but its handler only opens a test window. Its own
 * Main runs this form as the main window, so closing it ends the message loop.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using iTunesLib;

namespace iTunes
{
	public class interfaceForm : System.Windows.Forms.Form
	{
		private Button btnPlay;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Button btnNext;
		private Button btnPrev;
		private System.Windows.Forms.NotifyIcon notifyiTunes;
		private System.Windows.Forms.ContextMenu notifyiTunesMenu;
		private System.Windows.Forms.MenuItem cmiExit;
		private interfaceClass iTunesInterface;
		private NumericUpDown numericUpDownHeight;
		private NumericUpDown numericUpDownWidth;

		public interfaceForm()
		{
			InitializeComponent();
			iTunesInterface = new interfaceClass();
			iTunesInterface.OnPlayerPlayEvent += new PlayerPlayEventHandler(this.ShowTrackInfo);
		}

		[STAThread]
		static void Main()
		{
			Application.Run(new interfaceForm());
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(interfaceForm));
			this.btnPlay = new System.Windows.Forms.Button();
			this.notifyiTunes = new System.Windows.Forms.NotifyIcon(this.components);
			this.notifyiTunesMenu = new System.Windows.Forms.ContextMenu();
			this.cmiExit = new System.Windows.Forms.MenuItem();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnPrev = new System.Windows.Forms.Button();
			this.numericUpDownHeight = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownWidth = new System.Windows.Forms.NumericUpDown();
			this.SuspendLayout();
			// 
			// btnPlay
			// 
			this.btnPlay.Location = new System.Drawing.Point(72, 16);
			this.btnPlay.Name = "btnPlay";
			this.btnPlay.TabIndex = 0;
			this.btnPlay.Text = "Play";
			this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
			// 
			// notifyiTunes
			// 
			this.notifyiTunes.ContextMenu = this.notifyiTunesMenu;
			this.notifyiTunes.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyiTunes.Icon")));
			this.notifyiTunes.Text = "iTunes Interface";
			this.notifyiTunes.Visible = true;
			// 
			// notifyiTunesMenu
			// 
			this.notifyiTunesMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.cmiExit});
			// 
			// cmiExit
			// 
			this.cmiExit.Index = 0;
			this.cmiExit.Text = "Exit";
			this.cmiExit.Click += new System.EventHandler(this.cmiExit_Click);
			// 
			// btnNext
			// 
			this.btnNext.Location = new System.Drawing.Point(160, 16);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(48, 23);
			this.btnNext.TabIndex = 1;
			this.btnNext.Text = "Next";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnPrev
			// 
			this.btnPrev.Location = new System.Drawing.Point(8, 16);
			this.btnPrev.Name = "btnPrev";
			this.btnPrev.Size = new System.Drawing.Size(48, 23);
			this.btnPrev.TabIndex = 2;
			this.btnPrev.Text = "Prev";
			this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
			// 
			// numericUpDownHeight
			// 
			this.numericUpDownHeight.Location = new System.Drawing.Point(160, 96);
			this.numericUpDownHeight.Maximum = new System.Decimal(new int[] {
																					2000,
																					0,
																					0,
																					0});
			this.numericUpDownHeight.Name = "numericUpDownHeight";
			this.numericUpDownHeight.Size = new System.Drawing.Size(40, 20);
			this.numericUpDownHeight.TabIndex = 4;
			this.numericUpDownHeight.Value = new System.Decimal(new int[] {
																			  110,
																			  0,
																			  0,
																			  0});
			// 
			// numericUpDownWidth
			// 
			this.numericUpDownWidth.Location = new System.Drawing.Point(56, 96);
			this.numericUpDownWidth.Maximum = new System.Decimal(new int[] {
																				   2000,
																				   0,
																				   0,
																				   0});
			this.numericUpDownWidth.Name = "numericUpDownWidth";
			this.numericUpDownWidth.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownWidth.TabIndex = 3;
			this.numericUpDownWidth.Value = new System.Decimal(new int[] {
																			 130,
																			 0,
																			 0,
																			 0});
			// 
			// interfaceForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(224, 54);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnPrev,
																		  this.btnNext,
																		  this.btnPlay});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "interfaceForm";
			this.Text = "iTunes Interface";
			this.ResumeLayout(false);

		}
		#endregion

		#region Event Triggers

		private void btnPlay_Click(object sender, EventArgs e)
		{
			iTunesInterface.play();
		}

		private void btnPrev_Click(object sender, EventArgs e)
		{
			iTunesInterface.prev();
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			iTunesInterface.next();
		}

		private void cmiExit_Click(object sender, EventArgs e)
		{
			// Exit closes all open forms and stops every message loop in this application. A tray
			// icon still up when the program ends makes its finalizer fail under Mono.
			this.notifyiTunes.Visible = false;
			Application.Exit();
		}

		/// <summary>
		/// Each play event creates and shows another new, empty Form titled EVENT TEST; the track
		/// argument is not read.
		/// </summary>
		private void ShowTrackInfo(object sender, System.EventArgs e, IITTrack iTunesTrack)
		{
			System.Windows.Forms.Form frm = new System.Windows.Forms.Form();
			frm.Text = "EVENT TEST";
			frm.Show();
		}
    
		#endregion

	}
}

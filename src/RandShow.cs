/*
 * Plays the active PowerPoint presentation in a random order by building a custom show named
 * "OKPlus" from shuffled slide IDs. A show can start from this form's button or from PowerPoint
 * itself. The frombutton flag tells the begin and end handlers which case they are in, so a show
 * started from PowerPoint is rebuilt and redirected to the shuffled order. Closing the form
 * deletes the custom show and sets the range back to all slides.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;

namespace OneKeyToolsPlus
{
	public partial class RandShow : FormPlus
	{
		private Microsoft.Office.Interop.PowerPoint.Application app = Globals.ThisAddIn.Application;
		private ButtonDark buttonDark1;
		private int sn;
		/// <summary>
		/// True from a button-started run until that show ends, so the begin handler does not
		/// reshuffle that run.
		/// </summary>
		private bool frombutton;
		private Label labelN1;
		private System.ComponentModel.IContainer components;
		
		public RandShow ()
		{
			InitializeComponent();
		}
		
		void RandShow_Load (object sender, EventArgs e)
		{
			DarkModeChange dark = new DarkModeChange();
			dark.DarkThemeForm(this, Properties.Settings.Default.DarkMode);
			dark.DarkTheme(this, Properties.Settings.Default.DarkMode);
			app.SlideShowBegin += App_SlideShowBegin;
			app.SlideShowEnd += App_SlideShowEnd;
		}
		
		void ButtonDark1_Click (object sender, EventArgs e)
		{
			if (app.ActivePresentation.Slides.Count > 0) {
				DelNamedSlideShows();
				AddNamedSlideShow();
				WindowState = FormWindowState.Minimized;
				// Set before Run so the begin handler sees it when the show starts.
				frombutton = true;
				app.ActivePresentation.SlideShowSettings.Run();
			} else {
				MessageBox.Show("请先创建幻灯片");
			}
		}
		
		void DelNamedSlideShows ()
		{
			try {
				app.ActivePresentation.SlideShowSettings.NamedSlideShows["OKPlus"].Delete();
			} catch {}
		}
		
		void AddNamedSlideShow ()
		{
			sn = app.ActivePresentation.Slides.Count;
			int[] rn = new int[sn];
			for (int i=1; i<=sn; i++) {
				rn[i-1] = app.ActivePresentation.Slides[i].SlideID;
			}
			// Ordering by a fresh random Guid for each element shuffles the array; for example,
			// IDs 256, 257, 258 could come out as 258, 256, 257.
			rn = rn.OrderBy (a => Guid.NewGuid()).ToArray();
			
			if (rn.Length != 0) {
				app.ActivePresentation.SlideShowSettings.NamedSlideShows.Add("OKPlus", rn);
				app.ActivePresentation.SlideShowSettings.RangeType = PpSlideShowRangeType.ppShowNamedSlideShow;
				app.ActivePresentation.SlideShowSettings.SlideShowName = "OKPlus";
			} else {
				MessageBox.Show("随机失败");
			}
		}
		
		void App_SlideShowBegin (SlideShowWindow Wn)
		{
			// A show started from PowerPoint plays in its own order, so this rebuilds the shuffle
			// and jumps the running show into it.
			if (!frombutton) {
				DelNamedSlideShows();
				AddNamedSlideShow();
				app.WindowState = PpWindowState.ppWindowMinimized;
				WindowState = FormWindowState.Minimized;
				app.SlideShowWindows[1].View.GotoNamedShow("OKPlus");
			}
		}
		
		void App_SlideShowEnd (Presentation Pres)
		{
			if (frombutton) {
				frombutton = false;
			} else {
				app.WindowState = PpWindowState.ppWindowMaximized;
			}
			if (WindowState == FormWindowState.Minimized) {
				WindowState = FormWindowState.Normal;
			}
			app.ActivePresentation.Slides[1].Select();
		}
		
		void RandShow_FormClosing (object sender, FormClosingEventArgs e)
		{
			DelNamedSlideShows();
			// Restores normal playback so later shows no longer point at the deleted custom show.
			app.ActivePresentation.SlideShowSettings.RangeType = PpSlideShowRangeType.ppShowAll;
			if (WindowState == FormWindowState.Minimized) {
				WindowState = FormWindowState.Normal;
			}
			frombutton = false;
			Globals.Ribbons.Ribbon1.button1.Enabled = true;
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.buttonDark1 = new ButtonDark(components);
			this.labelN1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// buttonDark1
			// 
			this.buttonDark1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(71)))), ((int)(((byte)(42)))));
			this.buttonDark1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonDark1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(71)))), ((int)(((byte)(42)))));
			this.buttonDark1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonDark1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.buttonDark1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.buttonDark1.Location = new System.Drawing.Point(36, 62);
			this.buttonDark1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.buttonDark1.Name = "buttonDark1";
			this.buttonDark1.Size = new System.Drawing.Size(475, 54);
			this.buttonDark1.TabIndex = 1;
			this.buttonDark1.Text = "开始随机播放";
			this.buttonDark1.UseVisualStyleBackColor = false;
			this.buttonDark1.Click += new System.EventHandler(this.ButtonDark1_Click);
			// 
			// labelN1
			// 
			this.labelN1.AutoSize = true;
			this.labelN1.Font = new System.Drawing.Font("微软雅黑", 8F);
			this.labelN1.Location = new System.Drawing.Point(45, 128);
			this.labelN1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelN1.Name = "labelN1";
			this.labelN1.Size = new System.Drawing.Size(455, 20);
			this.labelN1.TabIndex = 2;
			this.labelN1.Text = "Tip: 关闭本窗体后，请先关闭PPT并重新打开，再进行正常的幻灯片放映";
			this.labelN1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// RandShow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(548, 190);
			this.Controls.Add(this.labelN1);
			this.Controls.Add(this.buttonDark1);
			this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
			this.Name = "RandShow";
			this.Text = "随机放映";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RandShow_FormClosing);
			this.Load += new System.EventHandler(this.RandShow_Load);
			this.Controls.SetChildIndex(this.buttonDark1, 0);
			this.Controls.SetChildIndex(this.labelN1, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

/*
 * Shows one tip file at a time in an embedded browser and keeps the current position in the
 * application's registry settings. On load it reads the startup flag into the check box, lists the
 * tip files and shows the tip at the stored index. Next and Close both advance that stored index
 * through IncrementIndex, which wraps at the end. LoadTipsList must run before ShowTip or
 * IncrementIndex, because both use its count.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using SYTAREX.Services;
using SYTAREX.UI.Services;

#endregion

namespace ZennoRia.Misc_Forms
{
	/// <summary>
	/// Form used to show the usage tips for the application.
	/// </summary>
	public class frmUsageTips : System.Windows.Forms.Form
	{
		#region Fields

		/// <summary>
		/// Paths of the tip files; empty, so the count is 0, until Load fills it.
		/// </summary>
		private List<string> tipFiles = new List<string>();
		private System.ComponentModel.IContainer components = null;

		#endregion

		#region Constructors

		public frmUsageTips()
		{
			// Required for Windows Form Designer support (do not remove)
			InitializeComponent();

			// Localize this control
			try
			{
				// A failure in either call is swallowed, so the form still opens with its
				// untranslated designer text.
				StaticLocalization.LocalizeComponents(components);
				StaticLocalization.LocalizeControls(this, toolTipProvider);
			}
			catch
			{
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Replaces the list rather than appending to it, so calling this again does not duplicate
		/// entries.
		/// </summary>
		private void LoadTipsList()
		{
			string folder;

			// Under a debugger the tips are read from two folders above the executable's folder.
			if (System.Diagnostics.Debugger.IsAttached)
				folder = string.Format("{0}..\\..\\UsageTips", sytarexFileSpec.ExtractPath(Application.ExecutablePath));
			else
				folder = string.Format("{0}UsageTips", sytarexFileSpec.ExtractPath(Application.ExecutablePath));

			// Only .mht files are listed; GetFiles returns them in no guaranteed order, and a
			// missing folder throws here.
			string[] files = Directory.GetFiles(folder, "*.mht");
			tipFiles = new List<string>(files);
		}

		#endregion

		#region Events

		private void cmdCancel_Click(object sender, EventArgs e)
		{
			// Advancing on close makes the next opening show the following tip.
			IncrementIndex();
			Close();
		}

		private void cmdNext_Click(object sender, EventArgs e)
		{
			// Saves the advanced index first, then shows that tip; with one tip the index stays 0
			// and the same file reloads.
			ShowTip(IncrementIndex());
		}

		private void chkShowTipsAtStartup_CheckedChanged(object sender, System.EventArgs e)
		{
			// Also runs when Load sets Checked to a stored false, since the designer starts the
			// box checked; that saves the same value back.
			sytarexRegistry.AppSetting.SaveBool("ShowTipsOnStartup", chkShowTipsAtStartup.Checked);
		}

		private void frmUsageTips_Load(object sender, System.EventArgs e)
		{
			// Show the tips at startup
			chkShowTipsAtStartup.Checked = sytarexRegistry.AppSetting.LoadBool("ShowTipsOnStartup", true);

			// Load the tips list
			LoadTipsList();

			// Load the last known tip from the registry
			int Index = sytarexRegistry.AppSetting.LoadInt("TipIndex", 0);
			// The stored index is not range-checked here; ShowTip skips values outside the list.
			ShowTip(Index);
		}

		/// <summary>
		/// Any stored value at or past the last index resets to 0, e.g. 7 with 5 tips gives 0,
		/// while a negative value only rises by one and stays out of range for ShowTip.
		/// </summary>
		private int IncrementIndex()
		{
			// Increment the file index
			int NumberOfTips = tipFiles.Count;
			// The registry value, not a field, holds the current position, so Next and Close
			// advance the same counter.
			int TipIndex = sytarexRegistry.AppSetting.LoadInt("TipIndex", 0);
			// Wraps the last tip to the first: with 5 tips, index 4 becomes 0. With no tips, -1
			// always matches, so the index stays 0 and ShowTip ignores it.
			if (TipIndex >= NumberOfTips - 1)
				TipIndex = 0;
			else
				TipIndex++;

			// and save it
			sytarexRegistry.AppSetting.SaveInt("TipIndex", TipIndex);

			return TipIndex;
		}

		/// <summary>
		/// An out-of-range index leaves the browser's current page unchanged.
		/// </summary>
		private void ShowTip(int Index)
		{
			// Show the tip.
			if (tipFiles != null && Index >= 0 && Index < tipFiles.Count)
				browser.Navigate(tipFiles[Index]);
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Close carries DialogResult.Cancel, so in a modal ShowDialog its click also sets the
		/// form's result, while Next has None and leaves the form open.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.dockBottom = new SYTAREX.UI.Plastic.Dock();
            this.chkShowTipsAtStartup = new System.Windows.Forms.CheckBox();
            this.cmdCancel = new SYTAREX.UI.Plastic.ToolButton();
            this.cmdNext = new SYTAREX.UI.Plastic.ToolButton();
            this.browser = new System.Windows.Forms.WebBrowser();
            this.toolTipProvider = new SYTAREX.UI.Popups.SuperTooltip(this.components);
            this.dockBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // dockBottom
            // 
            this.dockBottom.ColorFrom = System.Drawing.Color.White;
            this.dockBottom.ColorTo = System.Drawing.Color.LightGray;
            this.dockBottom.Controls.Add(this.chkShowTipsAtStartup);
            this.dockBottom.Controls.Add(this.cmdCancel);
            this.dockBottom.Controls.Add(this.cmdNext);
            this.dockBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockBottom.Location = new System.Drawing.Point(0, 423);
            this.dockBottom.Name = "dockBottom";
            this.dockBottom.Plastic = false;
            this.dockBottom.ShowSeperator = false;
            this.dockBottom.Size = new System.Drawing.Size(791, 30);
            this.dockBottom.TabIndex = 5;
            this.toolTipProvider.SetToolTipImage(this.dockBottom, null);
            // 
            // chkShowTipsAtStartup
            // 
            this.chkShowTipsAtStartup.AutoSize = true;
            this.chkShowTipsAtStartup.BackColor = System.Drawing.Color.Transparent;
            this.chkShowTipsAtStartup.Checked = true;
            this.chkShowTipsAtStartup.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowTipsAtStartup.Location = new System.Drawing.Point(6, 9);
            this.chkShowTipsAtStartup.Name = "chkShowTipsAtStartup";
            this.chkShowTipsAtStartup.Size = new System.Drawing.Size(155, 17);
            this.chkShowTipsAtStartup.TabIndex = 3;
            this.chkShowTipsAtStartup.Text = "$2004 Show tips on startup";
            this.toolTipProvider.SetToolTipImage(this.chkShowTipsAtStartup, null);
            this.chkShowTipsAtStartup.UseVisualStyleBackColor = false;
            this.chkShowTipsAtStartup.CheckedChanged += new System.EventHandler(this.chkShowTipsAtStartup_CheckedChanged);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.BackColor = System.Drawing.Color.Gainsboro;
            this.cmdCancel.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Normal;
            this.cmdCancel.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.Rectangle;
            this.cmdCancel.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
            this.cmdCancel.Checked = false;
            this.cmdCancel.CustomDraw = null;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.ArrowAndButton;
            this.cmdCancel.DropDownControl = null;
            this.cmdCancel.DropDownMenu = null;
            this.cmdCancel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.cmdCancel.Image = global::ZennoRia.Properties.Resources.FileExit;
            this.cmdCancel.Location = new System.Drawing.Point(723, 4);
            this.cmdCancel.Margin = new System.Windows.Forms.Padding(2);
            this.cmdCancel.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdCancel.MinimumSize = new System.Drawing.Size(61, 22);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.ShowArrow = false;
            this.cmdCancel.ShowDisabledBackground = true;
            this.cmdCancel.Size = new System.Drawing.Size(61, 22);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "$1514 Close";
            this.cmdCancel.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Left;
            this.toolTipProvider.SetToolTipImage(this.cmdCancel, null);
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdNext
            // 
            this.cmdNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdNext.BackColor = System.Drawing.Color.Gainsboro;
            this.cmdNext.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Normal;
            this.cmdNext.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.Rectangle;
            this.cmdNext.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
            this.cmdNext.Checked = false;
            this.cmdNext.CustomDraw = null;
            this.cmdNext.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdNext.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.ArrowAndButton;
            this.cmdNext.DropDownControl = null;
            this.cmdNext.DropDownMenu = null;
            this.cmdNext.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.cmdNext.Image = global::ZennoRia.Properties.Resources.AppTipNext;
            this.cmdNext.Location = new System.Drawing.Point(646, 4);
            this.cmdNext.Margin = new System.Windows.Forms.Padding(2);
            this.cmdNext.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdNext.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdNext.Name = "cmdNext";
            this.cmdNext.ShowArrow = false;
            this.cmdNext.ShowDisabledBackground = true;
            this.cmdNext.Size = new System.Drawing.Size(73, 22);
            this.cmdNext.TabIndex = 0;
            this.cmdNext.Text = "$2003 Next Tip";
            this.cmdNext.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Left;
            this.toolTipProvider.SetToolTipImage(this.cmdNext, null);
            this.cmdNext.Click += new System.EventHandler(this.cmdNext_Click);
            // 
            // browser
            // 
            this.browser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browser.IsWebBrowserContextMenuEnabled = false;
            this.browser.Location = new System.Drawing.Point(0, 0);
            this.browser.MinimumSize = new System.Drawing.Size(20, 20);
            this.browser.Name = "browser";
            this.browser.ScrollBarsEnabled = false;
            this.browser.Size = new System.Drawing.Size(791, 423);
            this.browser.TabIndex = 6;
            this.toolTipProvider.SetToolTipImage(this.browser, null);
            // 
            // toolTipProvider
            // 
            this.toolTipProvider.InitialDelay = 1000;
            this.toolTipProvider.ShowDelay = 10000;
            // 
            // frmUsageTips
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(791, 453);
            this.Controls.Add(this.browser);
            this.Controls.Add(this.dockBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmUsageTips";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "$2005 Application Tips";
            this.toolTipProvider.SetToolTipImage(this, null);
            this.Load += new System.EventHandler(this.frmUsageTips_Load);
            this.dockBottom.ResumeLayout(false);
            this.dockBottom.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// The browser fills the space above the 30-pixel bottom strip that holds the check box and
        /// both buttons.
        /// </summary>
        private SYTAREX.UI.Plastic.Dock dockBottom;
        private CheckBox chkShowTipsAtStartup;
        private SYTAREX.UI.Plastic.ToolButton cmdCancel;
        private SYTAREX.UI.Plastic.ToolButton cmdNext;
        private WebBrowser browser;
        private SYTAREX.UI.Popups.SuperTooltip toolTipProvider;
	}
}

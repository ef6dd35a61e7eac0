/*
 * A white row control that shows one add-on: a coloured status badge at the left, the add-on name
 * in bold, its localized description underneath, and buttons anchored to the top-right corner.
 * Setting IsActive stores the flag, recolours the badge through UpdateState and repaints. The name
 * and description setters only repaint, because OnPaint draws both strings itself instead of using
 * child labels. Both button handlers open InfoUrl through Utility.OpenURL.
 */
using System;
using System.Windows.Forms;
using SYTAREX.Services;
using SYTAREX.UI.Graphite;
using SYTAREX.UI.Services;
using System.Drawing;
using SYTAREX.UI;

namespace ZennoRia.Misc_Forms
{
	public class AddOnStatus : UserControl
	{
		public event SimpleEventHandler StateChanged;
		private string _strAddOnName = "AddOn";
		private string _strAddOnDescription = "";
		private string _strAddOnProductKey = "";
		private string _strInfoURL = "";
		private bool _blnIsActive = false;
		private BadgeButton status;
		private BadgeButton cmd;
		private BadgeButton cmdMoreInfo;
		private System.ComponentModel.IContainer components = null;

		public AddOnStatus()
		{
			// The designer assigns the plain text "De-activate", so the localized caption is set
			// only after InitializeComponent has created cmd.
			InitializeComponent();
			cmd.Text = StaticLocalization.GetLocalizedString("$1507 De-activate");
		}

		public string AddOnName
		{
			get { return _strAddOnName; }
			set
			{
				_strAddOnName = value;
				Invalidate();
			}
		}

		public string AddOnProductKey
		{
			get { return _strAddOnProductKey; }
			set
			{
				_strAddOnProductKey = value;
			}
		}

		public bool IsActive
		{
			get { return _blnIsActive; }
			set
			{
				_blnIsActive = value;
				UpdateState();
				Invalidate();
			}
		}

		public string AddOnDescription
		{
			// The stored value is a localization key and is resolved each time it is read, so
			// changing the language changes what callers get back.
			get { return StaticLocalization.GetLocalizedString(_strAddOnDescription); }
			set
			{
				_strAddOnDescription = value;
				Invalidate();
			}
		}

		public string InfoUrl
		{
			get { return _strInfoURL; }
			set { _strInfoURL = value; }
		}

		private void UpdateState()
		{
			// Active draws a green badge with a light-green border; inactive draws a red badge
			// with an orange border, the same red the designer sets at startup.
			if (_blnIsActive) {
				status.ButtonColor = Color.Green;
				status.BorderColor = Color.LightGreen;
				cmd.Text = cmd.Text = StaticLocalization.GetLocalizedString("$1507 De-activate");
			} else {
				status.ButtonColor = Color.Red;
				status.BorderColor = Color.Orange;
				cmd.Text = cmd.Text = StaticLocalization.GetLocalizedString("$1508 Activate");
			}
			cmd.Text = "Info";
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// Draws a one-pixel gray rule along the bottom edge, below the text.
			e.Graphics.DrawLine(Pens.Gray, 0, this.Height - 1, this.Width, this.Height - 1);
			// The name starts at x 22, just right of the 18-pixel badge placed at x 3.
			e.Graphics.DrawString(_strAddOnName, this.Font, Brushes.Black, 22f, 5f);
			// Wrapping box for the description, below the name. At the designer size of 488 by 58
			// it is 462 wide and 28 tall, so longer text is cut off.
			RectangleF rTxt = new RectangleF(22f, 24f, this.Width - 26, this.Height - 30);
			var strLocalized = StaticLocalization.GetLocalizedString(AddOnDescription);
			e.Graphics.DrawString(strLocalized, new Font(this.Font, FontStyle.Regular), Brushes.Black, rTxt);
		}

		private void cmd_Click(object sender, EventArgs e)
		{
			Utility.OpenURL(_strInfoURL);

			Invalidate();
		}

		private void cmdMoreInfo_Click(object sender, EventArgs e)
		{
			Utility.OpenURL(_strInfoURL);
		}

		#region Component Designer generated code


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cmdMoreInfo = new SYTAREX.UI.Graphite.BadgeButton();
			this.cmd = new SYTAREX.UI.Graphite.BadgeButton();
			this.status = new SYTAREX.UI.Graphite.BadgeButton();
			this.SuspendLayout();
			// 
			// cmdMoreInfo
			// 
			this.cmdMoreInfo.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.cmdMoreInfo.BorderColor = Color.Gray;
			this.cmdMoreInfo.BorderSize = 1;
			this.cmdMoreInfo.ButtonColor = Color.Gainsboro;
			this.cmdMoreInfo.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.cmdMoreInfo.ForeColor = Color.FromArgb(20, 20, 20);
			this.cmdMoreInfo.HotTracking = true;
			this.cmdMoreInfo.Location = new Point(401, 4);
			this.cmdMoreInfo.Name = "cmdMoreInfo";
			this.cmdMoreInfo.Size = new Size(84, 19);
			this.cmdMoreInfo.TabIndex = 0;
			this.cmdMoreInfo.Text = "More Info";
			this.cmdMoreInfo.Click += new EventHandler(this.cmdMoreInfo_Click);
			// 
			// cmd
			// 
			this.cmd.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.cmd.BorderColor = Color.Gray;
			this.cmd.BorderSize = 1;
			this.cmd.ButtonColor = Color.LightGray;
			this.cmd.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.cmd.ForeColor = Color.FromArgb(20, 20, 20);
			this.cmd.HotTracking = true;
			this.cmd.Location = new Point(401, 29);
			this.cmd.Name = "cmd";
			this.cmd.Size = new Size(84, 19);
			this.cmd.TabIndex = 0;
			this.cmd.Text = "De-activate";
			this.cmd.Visible = false;
			this.cmd.Click += new EventHandler(this.cmd_Click);
			// 
			// status
			// 
			this.status.BorderColor = Color.Silver;
			this.status.BorderSize = 2;
			this.status.ButtonColor = Color.Red;
			this.status.HotTracking = false;
			this.status.Location = new Point(3, 4);
			this.status.Name = "status";
			this.status.Size = new Size(18, 18);
			this.status.TabIndex = 0;
			this.status.Text = null;
			// 
			// AddOnStatus
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.White;
			this.Controls.Add(this.cmdMoreInfo);
			this.Controls.Add(this.cmd);
			this.Controls.Add(this.status);
			this.Font = new Font("Tahoma", 9f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.Name = "AddOnStatus";
			this.Size = new Size(488, 58);
			this.ResumeLayout(false);
		}
		#endregion

		#endregion
	}
}

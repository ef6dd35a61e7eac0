/*
 * Edits the report fields of a ZonalCalBlock. Setting the ZonalCalBlock property fills the grids,
 * text boxes and check boxes from the block. Nothing is written back until OK, so Cancel leaves
 * the block unchanged. OK clears Details and RevisionHistories, rebuilds them from the grid rows,
 * copies the remaining fields and closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoRia.CalBlock
{
	/// <summary>
	/// Report details of a zonal calibration block: the frame fields (Details), the revision
	/// history, the disclaimer, the frame template and the report's zone and colour options.
	/// OK writes them back to the block.
	/// </summary>
	public class frmCalBlockInfo : Form
	{
		private ZonalCalBlock _calBlock;
		private DataGridView dgvDetails;
		private DataGridView dgvHistory;
		private TextBox txtDisclaimer;
		private TextBox txtTemplate;
		private CheckBox chkShowZones;
		private CheckBox chkShowColors;
		private Button cmdOK;
		private Button cmdCancel;

		public frmCalBlockInfo()
		{
			InitializeComponent();
		}

		public ZonalCalBlock ZonalCalBlock
		{
			get { return _calBlock; }
			// The setter dereferences the block at once through CopyModelToView, so it needs a
			// non-null block.
			set { _calBlock = value; CopyModelToView(); }
		}

		private void InitializeComponent()
		{
			dgvDetails = new DataGridView { Location = new Point(8, 8), Size = new Size(300, 300), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom, AllowUserToAddRows = true };
			dgvDetails.Columns.Add("clmField", "Field");
			dgvDetails.Columns.Add("clmValue", "Value");
			dgvHistory = new DataGridView { Location = new Point(316, 8), Size = new Size(420, 200), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right, AllowUserToAddRows = true };
			dgvHistory.Columns.Add("clmDescription", "Description");
			dgvHistory.Columns.Add("clmAuthor", "Author");
			dgvHistory.Columns.Add("clmDate", "Date");
			txtDisclaimer = new TextBox { Location = new Point(316, 216), Size = new Size(420, 60), Multiline = true, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
			txtTemplate = new TextBox { Location = new Point(316, 284), Size = new Size(420, 20), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
			chkShowZones = new CheckBox { Location = new Point(316, 312), Size = new Size(200, 20), Text = "Show Zones" };
			chkShowColors = new CheckBox { Location = new Point(520, 312), Size = new Size(200, 20), Text = "Show Colors" };
			cmdOK = new Button { Text = "OK", Location = new Point(580, 340), Size = new Size(75, 25), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
			cmdCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(661, 340), Size = new Size(75, 25), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
			cmdOK.Click += cmdOK_Click;

			ClientSize = new Size(744, 372);
			Controls.AddRange(new Control[] { dgvDetails, dgvHistory, txtDisclaimer, txtTemplate, chkShowZones, chkShowColors, cmdOK, cmdCancel });
			AcceptButton = cmdOK;
			CancelButton = cmdCancel;
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Calibration Block Report Details";
		}

		private void CopyModelToView()
		{
			// Rows are cleared first, so setting the property again replaces the rows instead of
			// appending to them.
			dgvDetails.Rows.Clear();
			foreach (KeyValuePair<string, string> kv in _calBlock.Details)
				dgvDetails.Rows.Add(kv.Key, kv.Value);
			dgvHistory.Rows.Clear();
			foreach (RevisionHistory h in _calBlock.RevisionHistories)
				dgvHistory.Rows.Add(h.Description, h.Author, h.Date);
			txtDisclaimer.Text = _calBlock.ReportDisclaimer;
			txtTemplate.Text = _calBlock.ReportFrameTemplate;
			chkShowZones.Checked = _calBlock.ShowReportZones;
			chkShowColors.Checked = _calBlock.ShowReportColors;
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			// Rows with a blank key are dropped, and a duplicate key keeps the value of its last
			// row. For example, two "Client" rows leave only the lower one's value.
			_calBlock.Details.Clear();
			foreach (DataGridViewRow row in dgvDetails.Rows)
			{
				if (row.IsNewRow) continue;
				string key = Convert.ToString(row.Cells[0].Value);
				if (!string.IsNullOrWhiteSpace(key)) _calBlock.Details[key] = Convert.ToString(row.Cells[1].Value);
			}
			_calBlock.RevisionHistories.Clear();
			foreach (DataGridViewRow row in dgvHistory.Rows)
			{
				if (row.IsNewRow) continue;
				// Every non-placeholder row is kept, even an empty one; Convert.ToString turns
				// null cells into empty strings, and the date stays text.
				_calBlock.RevisionHistories.Add(new RevisionHistory(Convert.ToString(row.Cells[0].Value), Convert.ToString(row.Cells[1].Value), Convert.ToString(row.Cells[2].Value)));
			}
			_calBlock.ReportDisclaimer = txtDisclaimer.Text;
			_calBlock.ReportFrameTemplate = txtTemplate.Text;
			_calBlock.ShowReportZones = chkShowZones.Checked;
			_calBlock.ShowReportColors = chkShowColors.Checked;
			// Setting DialogResult before Close is what lets the caller see OK.
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}

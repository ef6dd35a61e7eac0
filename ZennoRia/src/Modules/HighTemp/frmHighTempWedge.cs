/*
 * Dialog for one PAProbe. Setting Probe fills in the wedge, its last applied temperatures, the
 * correction box and the catalog's temperature pairs for the wedge's part number. Apply asks
 * HighTempCache for a wedge object at the chosen air and piece temperatures and, when it gets one,
 * stores it on the wedge and turns the probe's correction on. Export writes that object's known
 * cells to an XML file. Each change marks the document changed and requests a render. Probe must
 * be set before Apply or Export is used.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using MiraRa.Utilities;
using SYTAREX.Services;
using SYTAREX.UI.Services;
using ZennoRia.PA;
using AppSetting = SYTAREX.Services.sytarexRegistry.AppSetting;

namespace ZennoRia.Modules.HighTemp
{
	/// <summary>
	/// Applies the catalog's temperature cells for the probe's wedge at the chosen air and piece
	/// temperatures, switches the probe's temperature correction, and exports the applied solution.
	/// </summary>
	public class frmHighTempWedge : Form
	{
		private PAProbe _probe;

		private Label lblWedge;
		private Label lblAir;
		private Label lblPiece;
		private NumericUpDown numAir;
		private NumericUpDown numPiece;
		private Label lblCatalog;
		private CheckBox chkRenderHighTemp;
		private Button cmdApply;
		private Button cmdExport;
		private Button cmdClose;

		public frmHighTempWedge()
		{
			InitializeComponent();
			StaticLocalization.LocalizeControls(this);
		}

		public PAProbe Probe
		{
			get { return _probe; }
			set
			{
				_probe = value;
				lblWedge.Text = string.Format("Wedge: {0}", _probe.Wedge.PartNumber);
				var props = _probe.Wedge.HighTempWedgeObject?.HighTempProperties;
				if (props != null)
				{
					// Earlier applied temperatures are restored here; without them the boxes keep
					// their last values, which start at 20 and 100.
					numAir.Value = (decimal)props.AirTemperature;
					numPiece.Value = (decimal)props.PieceTemperature;
				}
				// Setting Checked raises CheckedChanged, and the handler returns at once because
				// the probe already holds that value.
				chkRenderHighTemp.Checked = _probe.RenderHighTemp;

				// The catalog temperatures stored for this wedge; the nearest of each is used.
				DataView dv = new DataView(HighTempCache.GetHighTempTable());
				// Single quotes are doubled for the filter expression, so a part number O'B is
				// filtered as 'O''B'; a null part number filters for an empty one.
				dv.RowFilter = string.Format("PartNo='{0}'", (_probe.Wedge.PartNumber ?? string.Empty).Replace("'", "''"));
				lblCatalog.Text = dv.Count == 0 ? "No temperature data in the catalog for this wedge." : "Catalog (air / piece °C):";
				foreach (DataRowView drv in dv)
					lblCatalog.Text += string.Format("  {0} / {1}", drv["TempAir"], drv["TempPiece"]);
				UpdateState();
			}
		}

		private void UpdateState()
		{
			// Export needs an applied wedge object.
			cmdExport.Enabled = _probe != null && _probe.Wedge.HighTempWedgeObject != null;
		}

		/// <summary>
		/// If the velocity dialog is cancelled, it is never asked for again; any other result keeps
		/// the question on.
		/// </summary>
		private void cmdApply_Click(object sender, EventArgs e)
		{
			// Temperature-specific piece velocities are asked for until the user declines for good.
			if (AppSetting.LoadBool("HighTempAskPieceVelocities", true))
				using (var frm = new frmTemperatureVelocities())
					if (frm.ShowDialog(this) == DialogResult.Cancel)
						AppSetting.SaveBool("HighTempAskPieceVelocities", false);

			HighTempWedgeObject obj;
			// When the cache has nothing for these temperatures, the catalog text is shown
			// instead, listing the pairs that do exist.
			if (HighTempCache.Get(_probe, _probe.Wedge.PartNumber, (double)numAir.Value, (double)numPiece.Value, out obj, true))
			{
				_probe.Wedge.HighTempWedgeObject = obj;
				// Checking the box raises the handler, which returns because RenderHighTemp is
				// already true.
				_probe.RenderHighTemp = chkRenderHighTemp.Checked = true;
			}
			else
				MessageBox.Show(this, lblCatalog.Text, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
			UpdateState();
			// The document is marked changed and a render is requested whether or not Apply
			// succeeded.
			Document.Changed = true;
			Controller.RequestRender();
		}

		private void chkRenderHighTemp_CheckedChanged(object sender, EventArgs e)
		{
			// This guard lets the Probe setter and Apply set the box without a second Changed flag
			// or render.
			if (_probe == null || _probe.RenderHighTemp == chkRenderHighTemp.Checked) return;
			_probe.RenderHighTemp = chkRenderHighTemp.Checked;
			Document.Changed = true;
			Controller.RequestRender();
		}

		/// <summary>
		/// Writes the applied cells in the catalog's cell format (T in °C, V in m/s, X and Y in mm
		/// from the wedge's back bottom) to the solutions folder.
		/// </summary>
		private void cmdExport_Click(object sender, EventArgs e)
		{
			HighTempWedgeObject obj = _probe.Wedge.HighTempWedgeObject;
			InterpolationGrid temperatures = obj.Temperatures;
			InterpolationGrid velocities = obj.VelocitiesComp;

			XmlDocument doc = new XmlDocument();
			XmlElement cells = doc.CreateElement("Cells");
			doc.AppendChild(cells);
			cells.AddAttribute("WedgePartNo", obj.HighTempProperties.WedgePartNo);
			cells.AddAttribute("TemperaturePiece", obj.HighTempProperties.PieceTemperature);
			cells.AddAttribute("TemperatureAir", obj.HighTempProperties.AirTemperature);
			cells.AddAttribute("GridType", "Square");
			cells.AddAttribute("SpacingX", temperatures.Bounds.StepX);
			cells.AddAttribute("SpacingY", temperatures.Bounds.StepY);
			// Only indices with a known temperature are written; each cell's position comes from
			// the temperature grid, and the velocity is interpolated at that point.
			foreach (Point index in temperatures.AllGridIndices)
			{
				if (!temperatures.ValueKnownAtIndex(index)) continue;
				var p = temperatures.TransformFromGrid(index);
				XmlElement c = doc.CreateElement("C");
				c.AddAttribute("T", temperatures.GetValueByIndex(index));
				// Scaled by 1000 to the file's m/s, so a grid value of 2.33 is written as 2330.
				c.AddAttribute("V", velocities.CalcValue(p) * 1000);
				c.AddAttribute("X", p.X);
				c.AddAttribute("Y", p.Y);
				cells.AppendChild(c);
			}

			Directory.CreateDirectory(Common.HighTempSolutionsFolder());
			// Invariant culture writes decimal temperatures with a dot, so part P at 20.5 and 100
			// gives "P_20.5_100.xml".
			string fileName = Common.HighTempSolutionsFolder() + string.Format(CultureInfo.InvariantCulture, "{0}_{1}_{2}.xml",
				obj.HighTempProperties.WedgePartNo, obj.HighTempProperties.AirTemperature, obj.HighTempProperties.PieceTemperature);
			// An existing file with the same part and temperatures is overwritten.
			doc.Save(fileName);
			MessageBox.Show(this, fileName, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void cmdClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Layout built in code. Both temperature boxes accept -50 to 600 with one decimal and
		/// start at 20 for air and 100 for the piece.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblWedge = new Label();
			this.lblAir = new Label();
			this.lblPiece = new Label();
			this.numAir = new NumericUpDown();
			this.numPiece = new NumericUpDown();
			this.lblCatalog = new Label();
			this.chkRenderHighTemp = new CheckBox();
			this.cmdApply = new Button();
			this.cmdExport = new Button();
			this.cmdClose = new Button();
			((System.ComponentModel.ISupportInitialize)(this.numAir)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numPiece)).BeginInit();
			this.SuspendLayout();
			this.lblWedge.Location = new Point(12, 12);
			this.lblWedge.Size = new Size(380, 18);
			this.lblAir.Location = new Point(12, 40);
			this.lblAir.Size = new Size(160, 18);
			this.lblAir.Text = "Air temperature (°C)";
			this.numAir.Location = new Point(180, 38);
			this.numAir.Minimum = -50;
			this.numAir.Maximum = 600;
			this.numAir.DecimalPlaces = 1;
			this.numAir.Value = 20;
			this.lblPiece.Location = new Point(12, 68);
			this.lblPiece.Size = new Size(160, 18);
			this.lblPiece.Text = "Piece temperature (°C)";
			this.numPiece.Location = new Point(180, 66);
			this.numPiece.Minimum = -50;
			this.numPiece.Maximum = 600;
			this.numPiece.DecimalPlaces = 1;
			this.numPiece.Value = 100;
			this.lblCatalog.Location = new Point(12, 96);
			this.lblCatalog.Size = new Size(380, 36);
			this.chkRenderHighTemp.Location = new Point(12, 136);
			this.chkRenderHighTemp.Size = new Size(300, 20);
			this.chkRenderHighTemp.Text = "Temperature correction";
			this.chkRenderHighTemp.CheckedChanged += new EventHandler(this.chkRenderHighTemp_CheckedChanged);
			this.cmdApply.Location = new Point(12, 166);
			this.cmdApply.Size = new Size(100, 23);
			this.cmdApply.Text = "Apply";
			this.cmdApply.Image = Properties.Resources.HighTempImport;
			this.cmdApply.Click += new EventHandler(this.cmdApply_Click);
			this.cmdExport.Location = new Point(118, 166);
			this.cmdExport.Size = new Size(100, 23);
			this.cmdExport.Text = "Export...";
			this.cmdExport.Image = Properties.Resources.HighTempExport;
			this.cmdExport.Click += new EventHandler(this.cmdExport_Click);
			this.cmdClose.Location = new Point(292, 166);
			this.cmdClose.Size = new Size(100, 23);
			this.cmdClose.Text = "Close";
			this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
			this.ClientSize = new Size(404, 200);
			this.Controls.AddRange(new Control[] { this.lblWedge, this.lblAir, this.numAir, this.lblPiece, this.numPiece, this.lblCatalog,
				this.chkRenderHighTemp, this.cmdApply, this.cmdExport, this.cmdClose });
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "frmHighTempWedge";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "High Temperature Wedge";
			((System.ComponentModel.ISupportInitialize)(this.numAir)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numPiece)).EndInit();
			this.ResumeLayout(false);
		}
	}
}

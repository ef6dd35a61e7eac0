/*
 * Lists every XML template in the report template folder by file name and builds the chosen one
 * into the ReportPreview. Selecting a template or pressing Refresh reloads the file, and the other
 * commands go straight to the preview's dialogs.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using SYTAREX.UI.Services;
using ZennoRia.Reporting;

// BeamToolView opens the report window through this namespace.
namespace ZennoRia.Modules.Reports
{
	/// <summary>
	/// Builds the workspace report from a template in the Report Templates folder and shows it with
	/// print, page setup, save and copy commands.
	/// </summary>
	public class frmReport : Form
	{
		private ToolStrip toolbar;
		private ToolStripComboBox cboTemplate;
		private ToolStripButton cmdBuild;
		private ToolStripButton cmdPrint;
		private ToolStripButton cmdPrintPreview;
		private ToolStripButton cmdPageSetup;
		private ToolStripButton cmdSaveAs;
		private ToolStripButton cmdCopy;
		private ReportPreview preview;

		public frmReport()
		{
			InitializeComponent();
			StaticLocalization.LocalizeControls(this);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			foreach (string file in Directory.GetFiles(Controller.ReportTemplatePath(), "*.xml"))
				cboTemplate.Items.Add(Path.GetFileNameWithoutExtension(file));
			// Setting SelectedIndex raises SelectedIndexChanged, so the first template is built on
			// load. With no templates nothing is selected and no report is built.
			if (cboTemplate.Items.Count > 0)
				cboTemplate.SelectedIndex = 0;
		}

		private void cboTemplate_SelectedIndexChanged(object sender, EventArgs e)
		{
			BuildReport();
		}

		private void BuildReport()
		{
			XmlDocument template = new XmlDocument();
			// The path is joined by plain concatenation, so ReportTemplatePath must end with a
			// separator. A template listed as Weld is read from that folder's Weld.xml.
			template.Load(Controller.ReportTemplatePath() + cboTemplate.Text + ".xml");
			preview.BuildReport(template);
		}

		private void cmdBuild_Click(object sender, EventArgs e) { BuildReport(); }
		private void cmdPrint_Click(object sender, EventArgs e) { preview.ShowPrintDialog(); }
		private void cmdPrintPreview_Click(object sender, EventArgs e) { preview.ShowPrintPreviewDialog(); }
		private void cmdPageSetup_Click(object sender, EventArgs e) { preview.ShowPageSetupDialog(); }
		private void cmdSaveAs_Click(object sender, EventArgs e) { preview.ShowSaveAsDialog(); }
		private void cmdCopy_Click(object sender, EventArgs e) { preview.CopyReportToClipboard(); }

		private void InitializeComponent()
		{
			this.toolbar = new ToolStrip();
			this.cboTemplate = new ToolStripComboBox();
			this.cmdBuild = new ToolStripButton();
			this.cmdPrint = new ToolStripButton();
			this.cmdPrintPreview = new ToolStripButton();
			this.cmdPageSetup = new ToolStripButton();
			this.cmdSaveAs = new ToolStripButton();
			this.cmdCopy = new ToolStripButton();
			this.preview = new ReportPreview();
			this.toolbar.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolbar
			// 
			this.toolbar.Items.AddRange(new ToolStripItem[] { this.cboTemplate, this.cmdBuild, this.cmdPrint, this.cmdPrintPreview, this.cmdPageSetup, this.cmdSaveAs, this.cmdCopy });
			this.toolbar.Name = "toolbar";
			// 
			// cboTemplate
			// 
			this.cboTemplate.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboTemplate.Name = "cboTemplate";
			this.cboTemplate.Size = new System.Drawing.Size(200, 25);
			this.cboTemplate.SelectedIndexChanged += new EventHandler(this.cboTemplate_SelectedIndexChanged);
			// 
			// commands
			// 
			this.cmdBuild.Name = "cmdBuild";
			this.cmdBuild.Text = "Refresh";
			this.cmdBuild.Click += new EventHandler(this.cmdBuild_Click);
			this.cmdPrint.Name = "cmdPrint";
			this.cmdPrint.Text = "Print...";
			this.cmdPrint.Click += new EventHandler(this.cmdPrint_Click);
			this.cmdPrintPreview.Name = "cmdPrintPreview";
			this.cmdPrintPreview.Text = "Print Preview...";
			this.cmdPrintPreview.Click += new EventHandler(this.cmdPrintPreview_Click);
			this.cmdPageSetup.Name = "cmdPageSetup";
			this.cmdPageSetup.Text = "Page Setup...";
			this.cmdPageSetup.Click += new EventHandler(this.cmdPageSetup_Click);
			this.cmdSaveAs.Name = "cmdSaveAs";
			this.cmdSaveAs.Text = "Save As...";
			this.cmdSaveAs.Click += new EventHandler(this.cmdSaveAs_Click);
			this.cmdCopy.Name = "cmdCopy";
			this.cmdCopy.Text = "Copy";
			this.cmdCopy.Click += new EventHandler(this.cmdCopy_Click);
			// 
			// preview
			// 
			this.preview.Dock = DockStyle.Fill;
			this.preview.Name = "preview";
			// 
			// frmReport
			// 
			this.ClientSize = new System.Drawing.Size(820, 640);
			this.Controls.Add(this.preview);
			this.Controls.Add(this.toolbar);
			this.Name = "frmReport";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Report";
			this.toolbar.ResumeLayout(false);
			this.toolbar.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

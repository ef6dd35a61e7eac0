using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace MiraRa
{
	/// <summary>
	/// Small OK/Cancel dialog laid out in code; the dialogs below add their fields to Body.
	/// </summary>
	public class frmSimpleDialog : Form
	{
		protected readonly FlowLayoutPanel Body = new FlowLayoutPanel();

		public frmSimpleDialog(string Caption)
		{
			Text = Caption;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = ShowInTaskbar = false;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			Body.FlowDirection = FlowDirection.TopDown;
			Body.AutoSize = true;
			Body.Dock = DockStyle.Fill;
			Body.Padding = new Padding(8);
			FlowLayoutPanel buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Bottom };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
			buttons.Controls.Add(cancel);
			buttons.Controls.Add(ok);
			AcceptButton = ok;
			CancelButton = cancel;
			Controls.Add(Body);
			Controls.Add(buttons);
		}
	}

	/// <summary>
	/// Asks for the units a DXF file is drawn in ("mm" or "in").
	/// </summary>
	public class frmDXFImport : frmSimpleDialog
	{
		public ComboBox Units = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

		public frmDXFImport() : base("DXF Import")
		{
			Units.Items.AddRange(new object[] { "mm", "in" });
			Units.SelectedIndex = 0;
			Body.Controls.Add(new Label { Text = "Drawing units:", AutoSize = true });
			Body.Controls.Add(Units);
		}
	}

	public class frmKXLImportOptions : frmSimpleDialog
	{
		private readonly CheckBox chkSolidReflective = new CheckBox { Text = "Import solid lines as reflective geometry", AutoSize = true, Checked = true };

		public frmKXLImportOptions() : base("KXL Import Options")
		{
			Body.Controls.Add(chkSolidReflective);
		}

		public bool SolidReflective
		{
			get { return chkSolidReflective.Checked; }
		}
	}

	/// <summary>
	/// Print preview of the CAD drawing.
	/// </summary>
	public class frmPrintPreview : MiraRa.Printing.PrintPreviewDialog
	{
	}
}

namespace MiraRa.Tools
{
	/// <summary>
	/// Asks for the length the measured distance should become.
	/// </summary>
	public class frmInteractiveScale : MiraRa.frmSimpleDialog
	{
		public SYTAREX.UI.Graphite.SpinSlider Distance = new SYTAREX.UI.Graphite.SpinSlider();

		public frmInteractiveScale() : base("Scale")
		{
			Distance.Width = 240;
			Body.Controls.Add(new Label { Text = "New distance:", AutoSize = true });
			Body.Controls.Add(Distance);
		}
	}
}

namespace MiraRa.Utilities
{
	/// <summary>
	/// Asks for the pixel size of an exported drawing.
	/// </summary>
	public class frmExportDrawing : MiraRa.frmSimpleDialog
	{
		private readonly NumericUpDown numWidth = new NumericUpDown { Minimum = 16, Maximum = 20000, Value = 1600 };
		private readonly NumericUpDown numHeight = new NumericUpDown { Minimum = 0, Maximum = 20000, Value = 0 };

		public frmExportDrawing() : base("Export Drawing")
		{
			Body.Controls.Add(new Label { Text = "Width (pixels):", AutoSize = true });
			Body.Controls.Add(numWidth);
			Body.Controls.Add(new Label { Text = "Height (pixels, 0 keeps the drawing's proportions):", AutoSize = true });
			Body.Controls.Add(numHeight);
		}

		public int ExportWidth
		{
			get { return (int)numWidth.Value; }
		}

		public int ExportHeight
		{
			get { return (int)numHeight.Value; }
		}
	}
}

namespace MiraRa.Printing
{
	/// <summary>
	/// Print preview window with print and zoom buttons.
	/// </summary>
	public class PrintPreviewDialog : Form
	{
		private readonly PrintPreviewControl preview = new PrintPreviewControl { Dock = DockStyle.Fill };
		private readonly ToolStrip tools = new ToolStrip();

		public PrintPreviewDialog()
		{
			Text = "Print Preview";
			StartPosition = FormStartPosition.CenterParent;
			tools.Items.Add("Print", null, (s, e) =>
			{
				preview.Document.PrintController = new StandardPrintController();
				TurnLandscapePaper(preview.Document.DefaultPageSettings); // Mono lays the page out turned, and its print job turns it again
				preview.Document.Print();
			});
			tools.Items.Add(new ToolStripSeparator());
			tools.Items.Add("Actual Size", null, (s, e) => SetZoom(ZoomMode.ActualSize));
			tools.Items.Add("Full Page", null, (s, e) => SetZoom(ZoomMode.FullPage));
			tools.Items.Add("Page Width", null, (s, e) => SetZoom(ZoomMode.PageWidth));
			tools.Items.Add("Two Pages", null, (s, e) => SetZoom(ZoomMode.TwoPages));
			tools.Items.Add("Close", null, (s, e) => Close());
			Controls.Add(preview);
			Controls.Add(tools);
		}

		/// <summary>
		/// Under Mono, stands a landscape page's paper turned, as portrait of the same shape: Mono's
		/// preview draws a page on the paper as it stands, and its print job turns a landscape page again.
		/// </summary>
		public static void TurnLandscapePaper(PageSettings Settings)
		{
			if (Type.GetType("Mono.Runtime") == null || !Settings.Landscape) return;
			Settings.PaperSize = new PaperSize(Settings.PaperSize.PaperName, Settings.PaperSize.Height, Settings.PaperSize.Width);
			Settings.Landscape = false;
		}

		/// <summary>
		/// The scale that stands in for a page's PageScale under Mono, where libgdiplus ignores
		/// PageScale. On the printer libgdiplus also draws text and images with a source rectangle in
		/// points whatever the page unit, so there the page is drawn in points and the scale takes 0.72.
		/// </summary>
		public static float MonoPageScale(Graphics Graphics, bool Preview, float PageScale)
		{
			if (Type.GetType("Mono.Runtime") == null || Preview) return PageScale;
			Graphics.PageUnit = GraphicsUnit.Point;
			return PageScale * 0.72f;
		}

		public PrintDocument Document
		{
			get { return preview.Document; }
			set { preview.Document = value; }
		}

		private void SetZoom(ZoomMode Mode)
		{
			preview.Columns = Mode == ZoomMode.TwoPages ? 2 : 1;
			preview.AutoZoom = Mode != ZoomMode.ActualSize && Mode != ZoomMode.PageWidth;
			if (Mode == ZoomMode.ActualSize) preview.Zoom = 1;
			if (Mode == ZoomMode.PageWidth && Document != null)
			{
				// page width in hundredths of an inch against the control's width in pixels
				using (Graphics g = CreateGraphics())
					preview.Zoom = (preview.ClientSize.Width - 20) / (Document.DefaultPageSettings.Bounds.Width * g.DpiX / 100.0);
			}
		}
	}
}

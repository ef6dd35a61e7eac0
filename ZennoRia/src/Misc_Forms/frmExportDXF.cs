/*
 * Options for the DXF export as four check-box rows on EditForm. The fields are public, so the
 * caller reads their Checked values after the dialog closes. Piece, probes and simplified geometry
 * start checked; Swap X and Y starts cleared.
 */
using System.Windows.Forms;

namespace ZennoRia.Misc_Forms
{
	/// <summary>
	/// What the simplified DXF export writes.
	/// </summary>
	public class frmExportDXF : EditForm
	{
		public readonly CheckBox ExportPiece = new CheckBox { Checked = true };
		public readonly CheckBox ExportProbes = new CheckBox { Checked = true };
		public readonly CheckBox SwapXY = new CheckBox();
		public readonly CheckBox SimplifiedGeometry = new CheckBox { Checked = true };

		public frmExportDXF() : base("Export DXF", 320, 200)
		{
			AddRow("Piece and annotations", ExportPiece);
			AddRow("Probes", ExportProbes);
			AddRow("Swap X and Y", SwapXY);
			AddRow("Simplified geometry", SimplifiedGeometry);
		}
	}
}

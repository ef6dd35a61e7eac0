/*
 * Edits a drawing's name, description, grid and ruler flags. The edits reach the drawing only when
 * the dialog closes with OK.
 */
using System.Windows.Forms;

namespace ZennoRia
{
	public class frmDrawingProperties : EditForm
	{
		frmDrawingProperties(Drawing drawing) : base("Drawing Properties", 420, 240)
		{
			AddFields(drawing, new[] { "Name", "Description", "ShowGrid", "ShowRulers", "ShowGridAxis" });
		}

		public static DialogResult EditDrawingProperties(Drawing drawing)
		{
			using (var frm = new frmDrawingProperties(drawing))
			{
				var result = frm.ShowDialog();
				if (result == DialogResult.OK) frm.ApplyFields();
				return result;
			}
		}
	}
}

/*
 * Base dialog that lays out captioned editor rows in a two-column table above a right-to-left
 * OK/Cancel strip. Subclasses add rows directly with AddRow, or with AddFields, which builds an
 * editor for each named public field of an object and records a write-back step for it.
 * ApplyFields runs those steps and reports whether anything changed. Enter and Escape map to OK
 * and Cancel, and each button's DialogResult ends a modal ShowDialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ZennoRia
{
	/// <summary>
	/// A small dialog of captioned rows over OK and Cancel; the shell's dialogs are built on it.
	/// </summary>
	public class EditForm : Form
	{
		protected readonly TableLayoutPanel Table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true, Padding = new Padding(6) };
		protected readonly FlowLayoutPanel Buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
		protected readonly Button cmdOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
		protected readonly Button cmdCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
		/// <summary>
		/// One write-back step per field added by AddFields, kept in the order the fields were
		/// added.
		/// </summary>
		readonly List<Func<bool>> _apply = new List<Func<bool>>();

		public EditForm(string Title, int Width = 460, int Height = 300)
		{
			Text = Title;
			Size = new Size(Width, Height);
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = ShowInTaskbar = false;
			// The caption column is as wide as its widest label, and the editors take the rest.
			Table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			Table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			// In a right-to-left flow the first control sits rightmost, so Cancel is on the right
			// and OK to its left.
			Buttons.Controls.AddRange(new Control[] { cmdCancel, cmdOK });
			Controls.Add(Table);
			Controls.Add(Buttons);
			AcceptButton = cmdOK;
			CancelButton = cmdCancel;
		}

		protected T AddRow<T>(string Caption, T Editor) where T : Control
		{
			// The label and the editor fill two consecutive cells, so with two columns each call
			// makes one row.
			Table.Controls.Add(new Label { Text = Caption, AutoSize = true, Anchor = AnchorStyles.Left });
			Editor.Dock = DockStyle.Fill;
			Table.Controls.Add(Editor);
			return Editor;
		}

		/// <summary>
		/// One row per named public field of Target (text, check box or number), written back by
		/// ApplyFields.
		/// </summary>
		protected void AddFields(object Target, IEnumerable<string> Names)
		{
			foreach (string name in Names)
			{
				// GetField finds public fields only, and the name must match exactly.
				FieldInfo field = Target.GetType().GetField(name);
				object value = field.GetValue(Target);
				Func<object> read;
				Control editor;
				// The field's current value chooses the editor: bool gives a check box, int a
				// number box, and any other value is cast to string for a text box.
				if (value is bool b)
				{
					var chk = new CheckBox { Checked = b };
					editor = chk; read = () => chk.Checked;
				}
				else if (value is int i)
				{
					// The range is 0 to 100000, since Minimum is left at its default; the value is
					// read back as an int.
					var num = new NumericUpDown { Maximum = 100000, Value = i };
					editor = num; read = () => (int)num.Value;
				}
				else
				{
					var txt = new TextBox { Text = (string)value };
					editor = txt; read = () => txt.Text;
				}
				editor.Name = name;
				// The caption splits the name at case changes: "ShowGridAxis" becomes "Show Grid
				// Axis" and "DXFFile" becomes "DXF File".
				AddRow(Regex.Replace(name, "(?<=[a-z0-9])(?=[A-Z])|(?<=[A-Z])(?=[A-Z][a-z])", " "), editor);
				_apply.Add(() =>
				{
					object v = read();
					// The value is compared before it is written, so a step reports a change only
					// when the value differs; Equals compares boxed bools, ints and strings by
					// value.
					bool changed = !Equals(v, field.GetValue(Target));
					field.SetValue(Target, v);
					return changed;
				});
			}
		}

		/// <summary>
		/// True when any field took a new value.
		/// </summary>
		protected bool ApplyFields()
		{
			bool changed = false;
			// The |= operator, unlike ||, does not stop early, so every step writes its field even
			// after an earlier one has reported a change.
			foreach (var apply in _apply) changed |= apply();
			return changed;
		}
	}
}

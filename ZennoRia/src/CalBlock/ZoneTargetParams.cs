using System;
using System.ComponentModel;
using System.Windows.Forms;
using SYTAREX.UI;

namespace ZennoRia.CalBlock
{
	/// <summary>
	/// Base panel of the zonal target builders: an Enable check box captioned with the panel's Text,
	/// under which the subclasses lay out their sliders. The panel shrinks to the check box row when
	/// the builder is off.
	/// </summary>
	public class ZoneTargetParams : UserControl
	{
		protected CheckBox chkEnable;

		public event SimpleEventHandler ParameterChanged;

		public ZoneTargetParams()
		{
			chkEnable = new CheckBox();
			chkEnable.Location = new System.Drawing.Point(6, 2);
			chkEnable.Size = new System.Drawing.Size(300, 18);
			chkEnable.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			chkEnable.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			chkEnable.Name = "chkEnable";
			chkEnable.CheckedChanged += RaiseParameterChanged;
			Controls.Add(chkEnable);
		}

		[Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override string Text
		{
			get { return chkEnable.Text; }
			set { chkEnable.Text = value; }
		}

		public virtual void CopyObjectToControls(ZoneTargetBuilder targetBuilder)
		{
			if (targetBuilder == null) return;
			chkEnable.Checked = targetBuilder.Enabled;
			Height = GetHeight();
		}

		public virtual void CopyControlsToObject(ZoneTargetBuilder targetBuilder)
		{
			if (targetBuilder == null) return;
			targetBuilder.Enabled = chkEnable.Checked;
		}

		protected void RaiseParameterChanged(object sender, EventArgs e)
		{
			// Resized only when the wanted height differs; listeners are told either way.
			int h = GetHeight();
			if (Height != h) Height = h;
			if (ParameterChanged != null) ParameterChanged(this);
		}

		/// <summary>The check box row alone; subclasses return more when enabled.</summary>
		protected virtual int GetHeight()
		{
			return 21;
		}
	}
}

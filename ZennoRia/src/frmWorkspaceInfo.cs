using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ZennoRia
{
	/// <summary>
	/// Edits the workspace's document information; the instrument fields have their own dialog.
	/// </summary>
	public class frmWorkspaceInfo : EditForm
	{
		WorkspaceInformation _info;
		public bool Changed;

		public frmWorkspaceInfo() : base("Document Info", 520, 600)
		{
		}

		public WorkspaceInformation DrawingInfo
		{
			get { return _info; }
			set
			{
				_info = value;
				AddFields(value, typeof(WorkspaceInformation).GetFields(BindingFlags.Public | BindingFlags.Instance)
					.Where(f => f.FieldType == typeof(string) && !UTObjects.Instrument.frmInstrumentInfo.Fields.Contains(f.Name))
					.Select(f => f.Name));
			}
		}

		/// <summary>
		/// In trial mode the information can be read but not changed.
		/// </summary>
		public void UpdateTrialMode()
		{
			Table.Enabled = cmdOK.Enabled = !Controller.TrialMode;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (DialogResult == DialogResult.OK) Changed = ApplyFields();
			base.OnFormClosed(e);
		}
	}
}

using System.Windows.Forms;

namespace ZennoRia.UTObjects.Instrument
{
	/// <summary>
	/// Edits the instrument (acquisition) fields of the workspace information.
	/// </summary>
	public class frmInstrumentInfo : EditForm
	{
		internal static readonly string[] Fields = {
			"InstrumentManufacturer", "InstrumentModel", "InstrumentSerialNo", "SoftwareVersion",
			"InstrumentPAChannels", "InstrumentLawChannels", "InstrumentUTChannels", "TransmitReceiveMode",
			"Voltage", "PulseWidth", "PulseRepetition", "Filter", "Rectified", "VideoFilter", "Averaging" };

		readonly WorkspaceInformation _info;

		frmInstrumentInfo(WorkspaceInformation Info) : base("Instrument", 460, 520)
		{
			_info = Info;
			AddFields(Info, Fields);
		}

		/// <summary>
		/// OK is refused while Voltage, Pulse Width or Filter holds neither a number nor one of its
		/// keywords.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			string bad = DialogResult != DialogResult.OK ? null
				: !_info.ValidateVoltage(Table.Controls["Voltage"].Text) ? "Voltage"
				: !_info.ValidatePulseWidth(Table.Controls["PulseWidth"].Text) ? "Pulse Width"
				: !_info.ValidateFilter(Table.Controls["Filter"].Text) ? "Filter" : null;
			if (bad != null)
			{
				MessageBox.Show(this, "The " + bad + " is not valid.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				e.Cancel = true;
			}
			base.OnFormClosing(e);
		}

		public static DialogResult ShowDialog(WorkspaceInformation Info)
		{
			using (var frm = new frmInstrumentInfo(Info))
			{
				var result = frm.ShowDialog();
				if (result == DialogResult.OK && frm.ApplyFields()) Document.Changed = true;
				return result;
			}
		}
	}
}

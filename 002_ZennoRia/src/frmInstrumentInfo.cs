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

		frmInstrumentInfo(WorkspaceInformation Info) : base("Instrument", 460, 520)
		{
			AddFields(Info, Fields);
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

/*
 * Shows the unlicensed-module message for the zonal calibration block module.
 */
namespace ZennoRia
{
	public class frmCalBlockModuleMessage : frmModuleMessage
	{
		public frmCalBlockModuleMessage() : base("Zonal Calibration Block")
		{
		}
	}
}

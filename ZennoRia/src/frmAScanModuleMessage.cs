/*
 * Shows the unlicensed-module message for the A-Scan module.
 */
namespace ZennoRia
{
	public class frmAScanModuleMessage : frmModuleMessage
	{
		public frmAScanModuleMessage() : base("A-Scan")
		{
		}
	}
}

/*
 * A module message form that only passes the text "ZONAL" to its base constructor.
 */
namespace ZennoRia
{
	public class frmZonal : frmModuleMessage
	{
		public frmZonal() : base("ZONAL")
		{
		}
	}
}

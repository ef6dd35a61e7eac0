/*
 * A module message form that only passes the text "Sound Field" to its base constructor.
 */
namespace ZennoRia
{
	public class frmSoundFieldModuleMessage : frmModuleMessage
	{
		public frmSoundFieldModuleMessage() : base("Sound Field")
		{
		}
	}
}

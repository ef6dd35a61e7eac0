namespace UltravisionImport
{
	// The interface under which the plug-in registers itself in the host's public container.
	public interface IUltravisionImport
	{
	}
}

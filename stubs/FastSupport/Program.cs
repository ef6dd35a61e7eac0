// Stand-in for the maker's remote-support tool, which Help > Fast Support starts beside the program.
// It opens no support session: it shows a small window that says what it is, and closes on its button.
using System;
using System.Windows.Forms;

namespace FastSupport
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			MessageBox.Show("This stands in for the remote-support tool; no support session is opened.", "Fast Support");
		}
	}
}

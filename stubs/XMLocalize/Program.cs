// Stand-in for the maker's localization editor, which Help > Localization starts beside the program
// with the program's .xmloc file. It edits nothing: it shows a small window that says what it is and
// names the file it was started with, and closes on its button.
using System;
using System.Windows.Forms;

namespace XMLocalize
{
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			MessageBox.Show("This stands in for the localization editor; nothing is edited.\n\nFile: " +
				(args.Length > 0 ? args[0] : "(none)"), "Localization");
		}
	}
}

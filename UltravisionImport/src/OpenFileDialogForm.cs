using System;
using System.Windows.Forms;

namespace UltravisionImport.OpenFileDialog
{
	public enum AddonWindowLocation
	{
		Right
	}
}

namespace UltravisionImport
{
	public enum FolderViewMode
	{
		Thumbnails
	}

	// Asks for one file through the system open dialog. The add-on window side and the folder view
	// mode are kept as given; the dialog that Mono shows has neither.
	public class OpenFileDialogForm : IDisposable
	{
		private System.Windows.Forms.OpenFileDialog _OpenDialog = new System.Windows.Forms.OpenFileDialog();

		public OpenFileDialog.AddonWindowLocation StartLocation { get; set; }

		public FolderViewMode DefaultViewMode { get; set; }

		public System.Windows.Forms.OpenFileDialog OpenDialog
		{
			get { return _OpenDialog; }
		}

		// Returns the chosen file, or an empty string when the dialog is cancelled.
		public string ShowDialog()
		{
			return _OpenDialog.ShowDialog() == DialogResult.OK ? _OpenDialog.FileName : String.Empty;
		}

		public void Dispose()
		{
			_OpenDialog.Dispose();
		}
	}
}

using System.Drawing;
using System.Windows.Forms;
using SYTAREX.UI.Dialogs;

namespace SYTAREX.UI.Plastic
{
	[ToolboxBitmap("P:\\SYTAREX\\Library\\UI\\Plastic\\Renderer\\Resources\\ToolboxPlasticMenuStrip.png")]
	public class PlasticMenuStrip : MenuStrip
	{
		bool clickThrough = true;
		bool suppressHighlighting = false;

		public PlasticMenuStrip()
		{
			Renderer = new PlasticToolStripRenderer();
			Font = BestMenuUnicodeFont();
		}

		public void SetBestUnicodeFont()
		{
			Font = BestMenuUnicodeFont();
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (disposing)
			{
				// Only top-level items are visited; images on drop-down sub-items are not freed
				// here.
				foreach (ToolStripItem tsi in this.Items)
				{
					Image i = tsi.Image;
					// Detach before disposing so the item never holds a disposed image.
					tsi.Image = null;
					if (i != null)
						i.Dispose();
					i = null;
				}
			}
		}

		/// <summary>
		/// Returns the first candidate the system really has, bold at 10 pt. A missing face is
		/// silently substituted, so its Name differs from the request. If none match, the last font
		/// tried is returned.
		/// </summary>
		public static Font BestMenuUnicodeFont()
		{
			//Candidate fonts which might work well
			string[] FontCandidates = { "Calibri", "Segoe UI", "Arial Unicode MS", "Tahoma" };

			//Try each font until we get one we can use
			Font Tester = null;
			for (int i = 0; i < FontCandidates.Length; i++)
			{
				Tester = new Font(FontCandidates[i], 10, FontStyle.Bold, GraphicsUnit.Point);
				if (Tester.Name == FontCandidates[i]) break;
			}
			return Tester;
		}

		public bool ClickThrough
		{
			get { return clickThrough; }
			set { clickThrough = value; }
		}

		public bool SuppressHighlighting
		{
			get { return suppressHighlighting; }
			set { suppressHighlighting = value; }
		}

		public bool ShowButtonAlways
		{
			get
			{
				// Any other renderer reports false and ignores writes.
				if (Renderer is PlasticToolStripRenderer) return (Renderer as PlasticToolStripRenderer).ShowButtonAlways;
				else return false;
			}
			set
			{
				if (Renderer is PlasticToolStripRenderer)
				{
					(Renderer as PlasticToolStripRenderer).ShowButtonAlways = value;
					Invalidate();
				}
			}
		}

		protected override void WndProc(ref Message m)
		{
			
			try
			{
				// Dropping WM_MOUSEMOVE while the window lacks focus stops items from hot-tracking.
				if (m.Msg == PlasticToolStrip.WinConst.WM_MOUSEMOVE && suppressHighlighting && !this.TopLevelControl.ContainsFocus)
					return;
				base.WndProc(ref m);

				// This must follow base.WndProc, which sets the WM_MOUSEACTIVATE reply.
				// Changing "activate and eat" to "activate" lets the click that activates the
				// window also press the item.
				if (m.Msg == PlasticToolStrip.WinConst.WM_MOUSEACTIVATE && clickThrough && m.Result == (System.IntPtr)PlasticToolStrip.WinConst.MA_ACTIVATEANDEAT)
					m.Result = (System.IntPtr)PlasticToolStrip.WinConst.MA_ACTIVATE;
			}
			catch (System.Exception ex)
			{
				ErrorMessage.ShowException(ex, "", "support@vendor.example");
			}
		}
	}
}

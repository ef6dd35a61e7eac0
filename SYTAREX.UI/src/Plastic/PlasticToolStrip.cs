/*
 * Tool strip that paints through PlasticToolStripRenderer and starts at a fixed 30-pixel height
 * with a hidden grip and a regular 10-point font chosen from a candidate list. Display flags are
 * passed to the renderer, and each change is followed by Invalidate. The window procedure can drop
 * mouse moves so items don't hot-track while the top-level window is unfocused, and it rewrites
 * the mouse-activate reply so the click that activates the window also reaches the strip.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SYTAREX.UI.Plastic
{
	[ToolboxBitmap("P:\\SYTAREX\\Library\\UI\\Plastic\\Renderer\\Resources\\ToolboxPlasticToolStrip.png")]
	public class PlasticToolStrip : ToolStrip
	{
		/// <summary>
		/// Win32 message and WM_MOUSEACTIVATE reply codes, also used by PlasticMenuStrip.
		/// </summary>
		public class WinConst
		{
			public const uint WM_MOUSEMOVE = 0x200;
			public const uint WM_MOUSEACTIVATE = 0x21;
			public const uint MA_ACTIVATE = 1;
			public const uint MA_ACTIVATEANDEAT = 2;
			public const uint MA_NOACTIVATE = 3;
			public const uint MA_NOACTIVATEANDEAT = 4;
		}

		bool suppressHighlighting;
		/// <summary>
		/// Internal so other code in this assembly can read it; this class only stores it.
		/// </summary>
		internal bool _OverrideBackground = false;
		bool clickThrough = true;

		public PlasticToolStrip()
		{
			Renderer = new PlasticToolStripRenderer();
			

			//	To edit correct in designer
			AutoSize = false;
			// AutoSize is turned off first, otherwise layout would recompute this height from the
			// content.
			Size = new Size(Size.Width, 30);
			Font = BestToolbarUnicodeFont();
			GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden; 
		}

		public void SetBestUnicodeFont()
		{
			Font = BestToolbarUnicodeFont();
		}

		public OfficeRendererStyles OfficeRendererStyle
		{
			get
			{
				return (Renderer as PlasticToolStripRenderer).OfficeRendererStyle;
			}
			set
			{
				try
				{
					(Renderer as PlasticToolStripRenderer).OfficeRendererStyle = value;
				}
				catch
				{

				}
				Invalidate();
			}
		}

		public static Font BestToolbarUnicodeFont()
		{
			//Candidate fonts which might work well
			string[] FontCandidates = { "Calibri", "Segoe UI", "Arial Unicode MS", "Tahoma" };

			//Try each font until we get one we can use
			Font Tester = null;
			// Font substitutes another family when the named one is missing, so a Name mismatch
			// means the candidate isn't installed; if none match, the substituted font from the
			// last (Tahoma) attempt is returned.
			for (int i = 0; i < FontCandidates.Length; i++)
			{
				Tester = new Font(FontCandidates[i], 10, FontStyle.Regular, GraphicsUnit.Point);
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

		public bool ShowDropButtonAlways
		{
			get
			{
				if (Renderer is PlasticToolStripRenderer) return (Renderer as PlasticToolStripRenderer)._blnShowDropButtons;
				else return false;
			}
			set
			{
				if (Renderer is PlasticToolStripRenderer)
				{
					(Renderer as PlasticToolStripRenderer)._blnShowDropButtons = value;
					Invalidate();
				}
			}
		}

		public bool OverrideBackground
		{
			get { return _OverrideBackground; }
			set { _OverrideBackground = value; }
		}

		protected override void WndProc(ref Message m)
		{

			try
			{
				if (m.Msg == WinConst.WM_MOUSEMOVE && suppressHighlighting && !this.TopLevelControl.ContainsFocus)
					return;
				base.WndProc(ref m);
			}
			catch (Exception)
			{ }

			// This runs after base.WndProc, which writes the reply, and outside the try, so it
			// runs even if base processing threw.
			if (m.Msg == WinConst.WM_MOUSEACTIVATE && clickThrough && m.Result == (System.IntPtr)WinConst.MA_ACTIVATEANDEAT)
				m.Result = (System.IntPtr)WinConst.MA_ACTIVATE;
		}
	}
}

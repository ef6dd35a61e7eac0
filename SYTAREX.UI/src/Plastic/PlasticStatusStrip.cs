/*
 * Status strip that paints through PlasticToolStripRenderer and uses the bold 10-point font picked
 * by PlasticMenuStrip. Its properties pass display flags to that renderer and call Invalidate
 * after each change so the strip repaints.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SYTAREX.UI.Plastic
{
	[ToolboxBitmap("P:\\SYTAREX\\Library\\UI\\Plastic\\Renderer\\Resources\\ToolboxPlasticStatusStrip.png")]
	public class PlasticStatusStrip : StatusStrip
	{
		public PlasticStatusStrip()
		{
			Renderer = new PlasticToolStripRenderer();
			// Bold, like the menu strip, whereas PlasticToolStrip uses a regular-weight toolbar
			// font.
			Font = PlasticMenuStrip.BestMenuUnicodeFont();
		}

		public void SetBestUnicodeFont()
		{
			Font = PlasticMenuStrip.BestMenuUnicodeFont();
		}

		public OfficeRendererStyles OfficeRendererStyle
		{
			get { return (Renderer as PlasticToolStripRenderer).OfficeRendererStyle; }
			set
			{
				(Renderer as PlasticToolStripRenderer).OfficeRendererStyle = value;
				Invalidate();
			}
		}

		public bool ShowButtonAlways
		{
			get
			{
				// If Renderer has been replaced by another type, the getter reports false and the
				// setter does nothing.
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
				// _blnShowDropButtons is a field on the renderer, read and written directly.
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
	}
}
